/*
 * Adapts a color bar graph to the render callback interface: Draw hands the graphics surface to
 * the graph, and does nothing when no graph was supplied.
 */
using System.Windows;
using Agilent.SA.Vsa;
using Xsa.Presentation.Graph;


namespace Xsa.Presentation.SweptSA
{
    public class ColorBarCallBack : DependencyObject, IRenderCallback
    {
        ColorBarGraph _colorBar;
        public ColorBarCallBack(ColorBarGraph colorBar)
        {
            _colorBar = colorBar;
        }
        public void Draw(System.Drawing.Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            if (_colorBar == null)
                return;
            _colorBar.DrawColorBarGraph(g);
        }
        public void SetDataContext(object value)
        {
        }
    }
}
