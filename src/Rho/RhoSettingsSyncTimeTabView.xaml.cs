using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Rho
{
    /// <summary>
    /// Interaction logic for RhoSettingsSyncTimeTabView.xaml
    /// </summary>
    public partial class RhoSettingsSyncTimeTabView : View
    {
    }
}
