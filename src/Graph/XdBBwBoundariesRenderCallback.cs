/*
 * Overrides CreateBar so that this callback's bars are XdBBwBoundariesBar objects, each labeled
 * with its XdB value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Agilent.SA.Graph.DrawEngine.Wpf;

namespace Xsa.Presentation.Graph
{
    public class XdBBwBoundariesRenderCallback : BarRenderCallback
    {
        protected override IBarGraph CreateBar()
        {
            return new XdBBwBoundariesBar();
        }
    }
}
