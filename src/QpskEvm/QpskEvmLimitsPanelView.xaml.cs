using Keysight.XFramework.Controls;

namespace Xsa.Presentation.QpskEvm
{
    /// <summary>
    /// Interaction logic for QpskEvmLimitsPanelView.xaml
    /// </summary>
    public partial class QpskEvmLimitsPanelView : View
    {
    }
}
