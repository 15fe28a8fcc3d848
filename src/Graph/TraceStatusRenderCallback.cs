/*
 * Writes a "NO DATA" message for each trace whose status says so. The messages are stacked in a
 * column near the right end of the X axis, with one row per list entry. The status list arrives
 * through a binding on the ResultName path of the data-context object.
 */
using Agilent.SA.Graph.DrawEngine.Wpf;
namespace Xsa.Presentation.Graph
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows;
    using System.Windows.Data;

    public class TraceStatusRenderCallback : DependencyObject, IRenderCallback
    {
        /// <summary>
        /// Per-trace status: None draws nothing, and NoData draws the message.
        /// </summary>
        public enum TraceStatus
        {
            None,
            NoData,
        }

        public static readonly DependencyProperty TraceStatusProperty = DependencyProperty.Register(
            "TraceStatus",
            typeof(List<TraceStatus>),
            typeof(TraceStatusRenderCallback),
            new PropertyMetadata(null));

        public List<TraceStatus> TraceStatusList
        {
            get
            {
                return (List<TraceStatus>)GetValue(TraceStatusProperty);
            }
            set
            {
                SetValue(TraceStatusProperty, value);
            }
        }

        public string ResultName
        {
            get;
            set;
        }

        public void Draw(Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            // The font is scaled from 12 points for the current graph and disposed after the
            // frame.
            using (Font font = new Font("Microsoft Sans Serif", WpfGraphUtils.GetScaledFontSizeInPoints(12, drawEngineAdapter)))
            {
                // The column starts 110 pixels left of the X-axis max pixel and 8 pixels from the
                // top. Each row is 19 pixels lower, so row 2 is at Y 46.
                float x = drawEngineAdapter.XTransform(drawEngineAdapter.GraphProperties.XAxisMax) - 110;
                float y = 8;

                // Y advances for every entry, including None entries. A message's row therefore
                // always matches its list index. The list must be bound and non-null before
                // drawing.
                for (int i = 0; i < this.TraceStatusList.Count; i++, y += 19)
                {
                    var traceStatus = TraceStatusList[i];
                    switch (traceStatus)
                    {
                        case TraceStatus.None:
                            break;
                        case TraceStatus.NoData:
                        {
                            // A white brush is created and disposed for each message.
                            using (Brush brush = new SolidBrush(Color.White))
                            {
                                g.DrawString("NO DATA", font, brush, x, y);
                                break;
                            }
                        }
                        // Any status value outside the two listed ones throws.
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
            }
        }

		/// <summary>
		/// The binding path is ResultName, and value is used directly as the binding source.
		/// </summary>
		public void SetDataContext(object value)
		{
			var binding = new Binding(ResultName);
			binding.Source = value;
			BindingOperations.SetBinding(this, TraceStatusProperty, binding);
		}
    }
}
