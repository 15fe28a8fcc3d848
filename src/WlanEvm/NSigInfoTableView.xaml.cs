using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for NSigInfoTableView.xaml
    /// </summary>
    public partial class NSigInfoTableView : View
    {
    }
}
