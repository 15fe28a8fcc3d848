using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for MetricsResultView.xaml
    /// </summary>
    public partial class MetricsResultView : View
    {
    }
}
