// Hand-written plain stand-in (part Stops): what the host framework gives the screens that stop at native Windows
// code, on their paths past that point.
namespace Keysight.XFramework.Presentation
{
    /// <summary>The host's settings panel view base: a user control, as every view the host shows.</summary>
    public partial class SettingsPanelPresentationBase : System.Windows.Controls.UserControl
    {
    }

    /// <summary>The host's dialog page view base: a user control, as every view the host shows.</summary>
    public partial class DialogPagePresentationBase : System.Windows.Controls.UserControl
    {
    }
}
