using Keysight.XFramework.Controls;

namespace Xsa.Presentation.QpskEvm
{
    /// <summary>
    /// Interaction logic for QpskEvmAdvancedTableView.xaml
    /// </summary>
    public partial class QpskEvmAdvancedTableView : View
    {
    }
}
