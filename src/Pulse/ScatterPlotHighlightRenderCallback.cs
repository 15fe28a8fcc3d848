/*
 * Draws diamond outlines over the scatter-plot points listed in the Infos dependency property,
 * which SetDataContext binds to the property named by ResultName. Each point is converted from
 * data to pixel coordinates through the adapter. A point with a positive emitter id gets a small
 * diamond in that emitter's pen, and a selected point gets a larger cyan one.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows;
using System.Linq;
using Xsa.Presentation.Graph;
using Point = System.Drawing.Point;

namespace Xsa.Presentation.Pulse
{
    internal class ScatterPlotHighlightRenderCallback : DependencyObject, IRenderCallback
    {
        public ScatterPlotHighlightInfo[] Infos
        {
            get { return (ScatterPlotHighlightInfo[])GetValue(InfosProperty); }
            set { SetValue(InfosProperty, value); }
        }
        
        public static readonly DependencyProperty InfosProperty =
            DependencyProperty.Register(
                "Infos",
                typeof(ScatterPlotHighlightInfo[]),
                typeof(ScatterPlotHighlightRenderCallback));

        public string ResultName { get; set; }

        public void Draw(Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            if (Infos == null)
                return;
            
            var selectedPen = PenBrushFontFactory.GetPen(Color.Cyan, 1, DashStyle.Solid);
            
            foreach (var info in Infos)
            {
                // Emitter id 0 passes this filter but draws nothing unless the point is selected,
                // because the emitter diamond needs an id above 0.
                if (info.IsSelected || info.EmitterId >= 0)
                {
                    int xPosition = drawEngineAdapter.XTransform(info.X);
                    int yPosition = drawEngineAdapter.YTransform(info.Y);
                    
                    if (info.EmitterId > 0)
                        g.DrawPolygon(GetEmitterPen(info.EmitterId), GetPoints(xPosition, yPosition, 3));

                    if (info.IsSelected)
                        g.DrawPolygon(selectedPen, GetPoints(xPosition, yPosition, 6));
                    
                }
            }
        }
        
        private Point[] GetPoints(int xPosition, int yPosition, int shapeSize)
        {
            // The corners lie shapeSize pixels below, right, above and left of the center. For
            // example, size 3 at (100,50) gives (100,53), (103,50), (100,47) and (97,50).
            return new[]
                {
                    new Point(xPosition, yPosition + shapeSize),
                    new Point(xPosition + shapeSize, yPosition),
                    new Point(xPosition, yPosition - shapeSize),
                    new Point(xPosition - shapeSize, yPosition)
                };
        }

        Pen[] _emitterPens;
        
        private Pen GetEmitterPen(int emitterId)
        {
            // The pens are built on first use, one per color from PulseHighlightRenderCallback,
            // each 2 pixels wide.
            if (_emitterPens == null)
            {
                _emitterPens = PulseHighlightRenderCallback.GetEmitterColors().Select(color => PenBrushFontFactory.GetPen(color, 2, DashStyle.Solid)).ToArray();
            }
            
            // Ids outside 1..pen count fall back to the first pen; for example, with four colors,
            // id 7 uses pen 1.
            if (emitterId < 1 || _emitterPens.Length < emitterId)
                emitterId = 1;
            
            return _emitterPens[emitterId - 1];
        }

        public void SetDataContext(object value)
        {
            this.SetBinding(InfosProperty, new System.Windows.Data.Binding(ResultName) { Source = value });
        }
    }
}
