namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EditTraceLimitSettingsView.xaml
    /// </summary>
    public partial class EditTraceLimitSettingsView : View
    {
    }
}
