/*
 * Keeps one SolidColorBrush per color, so repeated requests for the same color share a single
 * brush instead of creating new ones. Enumerating the cache yields the stored color and brush
 * pairs.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Media;

namespace Xsa.Presentation.Common.Util
{
    public class SolidColorBrushCache : IEnumerable<KeyValuePair<Color, SolidColorBrush>>
    {
        private readonly Dictionary<Color, SolidColorBrush> _colorBrushCache = new Dictionary<Color, SolidColorBrush>();

        public SolidColorBrush GetBursh(Color targetColor)
        {
            SolidColorBrush brush;
            if (_colorBrushCache.TryGetValue(targetColor, out brush))
            {
                return brush;
            }

            // Created only on a miss and then stored, so the next call for this color returns this
            // same instance.
            brush = new SolidColorBrush(targetColor);
            Add(targetColor, brush);

            return brush;
        }

        /// <summary>
        /// An object that is not a SolidColorBrush is ignored without an error; adding a color that
        /// is already stored throws from Dictionary.Add.
        /// </summary>
        public void Add(Color color, object solidColorBrush)
        {
            var brush = solidColorBrush as SolidColorBrush;
            if (brush != null)
            {
                _colorBrushCache.Add(color, brush);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _colorBrushCache.GetEnumerator();
        }

        IEnumerator<KeyValuePair<Color, SolidColorBrush>> IEnumerable<KeyValuePair<Color, SolidColorBrush>>.GetEnumerator()
        {
            return _colorBrushCache.GetEnumerator();
        }
    }
}
