using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Keysight.XFramework.Common.Measurements;

namespace Xsa.Presentation.Graph
{
    public class XdBBwBoundariesRenderCallback : BarRenderCallback
    {
        /// <summary>
        /// Every bar is built as an XdBBwBoundariesBar, so the infos passed to it must be
        /// XdBBwBoundariesGraphInfo.
        /// </summary>
        protected override IBarGraph CreateBar()
        {
            return new XdBBwBoundariesBar();
        }
    }
}
