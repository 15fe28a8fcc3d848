/*
 * Draws an annotation for each sub block described by a SubBlockAnnotationsInfo, spanning the full
 * graph height between that block's frequency bounds. SetDataContext binds the info property to
 * the named path on a source object. Draw reads it on every render, converts each block's bounds
 * to pixels and passes the area to CarrierAnnotationsRenderCallbackHelper for drawing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Drawing;
using Agilent.SA.Graph.DrawEngine.Wpf;


namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// This class is used to render the sub block annotations
    /// </summary>
    public class SubBlockAnnotationsRenderCallback : DependencyObject, IRenderCallback
    {
        #region MyRegion
        /// <summary>
        /// SubBlockAnnotationsInfoProperty
        /// </summary>
        public static readonly DependencyProperty SubBlockAnnotationsInfoProperty = DependencyProperty.Register("SubBlockAnnotationsInfo", typeof(SubBlockAnnotationsInfo), typeof(SubBlockAnnotationsRenderCallback), new PropertyMetadata(null));
        #endregion

        /// <summary>
        /// SubBlockAnnotationsRenderCallback Constructor
        /// </summary>
        public SubBlockAnnotationsRenderCallback()
        {
        }

        /// <summary>
        /// Sub Block Annotations Info
        /// </summary>
        public SubBlockAnnotationsInfo SubBlockAnnotationsInfo
        {
            // Backed by the dependency property so that a binding set in SetDataContext supplies
            // the value; it stays null until bound or set, and Draw then does nothing.
            get
            {
                return (SubBlockAnnotationsInfo)GetValue(SubBlockAnnotationsInfoProperty);
            }
            set
            {
                SetValue(SubBlockAnnotationsInfoProperty, value);
            }
        }

        /// <summary>
        /// Sub Block Annotations Info Property name
        /// </summary>
        public string SubBlockAnnotationsInfoPropertyName { get; set; }

        /// <summary>
        /// Set data context
        /// </summary>
        /// <param name="value">Data context object</param>
        public void SetDataContext(object value)
        {
            // Each call replaces any earlier binding, so a new source object takes effect on the
            // next Draw.
            Binding binding = new Binding(this.SubBlockAnnotationsInfoPropertyName);
            binding.Source = value;
            BindingOperations.SetBinding(this, SubBlockAnnotationsInfoProperty, binding);
        }

        /// <summary>
        /// Draws the sub block annotations
        /// </summary>
        /// <param name="g">the graphics context</param>
        /// <param name="drawEngineAdapter">the draw engine adapter</param>
        public void Draw(Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            SubBlockAnnotationsInfo info = this.SubBlockAnnotationsInfo;
            // Nothing is drawn when there is no info or when it is disabled or hidden; these
            // checks run before any per-block work.
            if (info == null || !info.Enabled)
                return;

            if (!info.Visible)
                return;

            // Count sets how many entries of SubBlockCenter and SubBlockWidth are read.
            int individualLinesCount = info.Count;

            for (int i = 0; i < individualLinesCount; i++)
            {
                // A block whose center or width is NaN is skipped, leaving a gap without stopping
                // the loop.
                if (double.IsNaN(info.SubBlockCenter[i]) || double.IsNaN(info.SubBlockWidth[i]))
                {
                    //Intentionally left
                }
                else
                {
                    double minimumFrequency = info.GetMinimumFrequency(i);
                    double maximumFrequency = info.GetMaximumFrequency(i);

                    double startFrequency = drawEngineAdapter.GraphProperties.XAxisMin;
                    double realXMaxFrequency = drawEngineAdapter.GraphProperties.XAxisMax;

                    // The area runs from the pixel X of the lower frequency to that of the upper
                    // frequency, and from the top of the Y axis to its bottom.
                    Rectangle area = CarrierAnnotationsRenderCallbackHelper.GetArea(
                        drawEngineAdapter.XTransform(minimumFrequency),
                        drawEngineAdapter.XTransform(maximumFrequency),
                        drawEngineAdapter.YTransform(drawEngineAdapter.GraphProperties.YAxisMax),
                        drawEngineAdapter.YTransform(drawEngineAdapter.GraphProperties.YAxisMin));

                    // Along with the block bounds and the block index, the helper also gets the
                    // visible X axis limits.
                    CarrierAnnotationsRenderCallbackHelper.DrawAnnotation(g, maximumFrequency, minimumFrequency,
                        realXMaxFrequency, startFrequency, area, info, i);
                }
            }
        }
    }
}
