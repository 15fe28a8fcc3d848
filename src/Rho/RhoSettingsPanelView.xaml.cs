using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Rho
{
    /// <summary>
    /// Interaction logic for RhoSettingsPanelView.xaml
    /// </summary>
    public partial class RhoSettingsPanelView : View
    {
    }
}
