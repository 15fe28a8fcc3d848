using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for AhSigInfoTableView.xaml
    /// </summary>
    public partial class AhSigInfoTableView : View
    {
    }
}
