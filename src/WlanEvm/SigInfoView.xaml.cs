using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for SigInfoView.xaml
    /// </summary>
    public partial class SigInfoView : View
    {
    }
}
