using Keysight.XFramework.Controls;

namespace Xsa.Presentation.QpskEvm
{
    /// <summary>
    /// Interaction logic for QpskEvmMetricsView.xaml
    /// </summary>
    public partial class QpskEvmMetricsView : View
    {
    }
}
