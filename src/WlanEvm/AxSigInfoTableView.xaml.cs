using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Interaction logic for AxSigInfoTableView.xaml
    /// </summary>
    public partial class AxSigInfoTableView : View
    {
    }
}
