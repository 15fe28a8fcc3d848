using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for BurstInfoTableView.xaml
    /// </summary>
    public partial class BurstInfoTableView : View
    {
    }
}
