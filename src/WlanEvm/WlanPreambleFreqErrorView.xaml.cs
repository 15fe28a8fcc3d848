using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for WlanPreambleFreqErrorView.xaml
    /// </summary>
    public partial class WlanPreambleFreqErrorView : View
    {
    }
}
