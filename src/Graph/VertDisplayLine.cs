using System.Drawing;
using Agilent.SA.Types;
using System.Windows;
using Point = System.Drawing.Point;

namespace Xsa.Presentation.Graph
{
    public class VertDisplayLine : DisplayLine
    {
        /// <summary>
        /// Only stored here; drawing the line does not read it.
        /// </summary>
        private bool _isDataTransformed;

        /// <summary>
        /// Indicate the current data is tranformed. Since the markers are update per data update, this is required for the marker display. 
        /// </summary>
        public bool IsDataTransformed
        {
            get { return _isDataTransformed; }
            set { _isDataTransformed = value; }
        }

        /// <summary>
        /// Draw the line
        /// </summary>
        /// <param name="rect">graph region</param>
        /// <param name="g">graphic object</param>
        public override void Draw(Rect rect, Graphics g)
        {
            if (Visible)
            {
                g.DrawLine(GetLinePen(), new Point((int)Value, (int)rect.Top), new Point((int)Value, (int)rect.Bottom));
            }
        }

        /// <summary>
        /// Draw the line
        /// </summary>
        /// <param name="rectangle">graph region</param>
        /// <param name="g">graphic object</param>
        /// <param name="annotOn">true if annotation is on.</param>
        public override void Draw(Rect rectangle, Graphics g, bool annotOn)
        {
            Draw(rectangle, g);
            if (Visible && _label != null)
            {
                _label.Visible = Visible;
                _label.DrawString(g, GetLabelFont(), PenBrushFontFactory.GetSolidBrush(LineColor), annotOn);
            }
        }

        /// <summary>
        /// intIndex stacks labels one font height apart from the top, so index 2 starts at twice
        /// the font height.
        /// </summary>
        public override void Draw(Rect rectangle, Graphics g, bool annotOn, int intIndex)
        {
            Draw(rectangle, g);
            if (Visible && _label != null)
            {
                _label.Visible = Visible;
                // This overrides any Y set earlier on the label.
                _label.Y = GetLabelFont().Height * intIndex;
                _label.DrawString(g, GetLabelFont(), PenBrushFontFactory.GetSolidBrush(LineColor), annotOn);
            }            
        }
    }

}
