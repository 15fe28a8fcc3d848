using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for WlanIqPolarTraceView.xaml
    /// </summary>
    public partial class WlanIqPolarTraceView : View
    {
    }
}
