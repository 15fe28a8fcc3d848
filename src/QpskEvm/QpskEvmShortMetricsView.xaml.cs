using Keysight.XFramework.Controls;

namespace Xsa.Presentation.QpskEvm
{
    /// <summary>
    /// Interaction logic for QpskEvmShortMetricsView.xaml
    /// </summary>
    public partial class QpskEvmShortMetricsView : View
    {
    }
}
