using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for AcAfSigInfoTableView.xaml
    /// </summary>
    public partial class AcAfSigInfoTableView : View
    {
    }
}
