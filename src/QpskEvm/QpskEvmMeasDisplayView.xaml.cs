using Keysight.XFramework.Controls;

namespace Xsa.Presentation.QpskEvm
{
    /// <summary>
    /// Interaction logic for QpskEvmMeasDisplayView.xaml
    /// </summary>
    public partial class QpskEvmMeasDisplayView : View
    {
    }
}
