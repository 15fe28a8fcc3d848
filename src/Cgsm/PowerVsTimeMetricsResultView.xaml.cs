/*
 * Code-behind for a framework view; it only loads the layout its XAML defines.
 */
using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Cgsm
{
    public partial class PowerVsTimeMetricsResultView : View
    {
        public PowerVsTimeMetricsResultView ()
        {
            this.InitializeComponent ();
        }
    }
}
