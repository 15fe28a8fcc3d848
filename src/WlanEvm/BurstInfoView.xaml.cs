using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for BurstInfoView.xaml
    /// </summary>
    public partial class BurstInfoView : View
    {
    }
}
