using Keysight.XFramework.Controls;

namespace Xsa.Presentation.QpskEvm
{
    /// <summary>
    /// Interaction logic for QpskEvmSettingsPanelView.xaml
    /// </summary>
    public partial class QpskEvmSettingsPanelView : View
    {
    }
}
