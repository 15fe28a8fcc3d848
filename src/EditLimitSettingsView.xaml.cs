namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EditLimitSettingsView.xaml
    /// </summary>
    public partial class EditLimitSettingsView : View
    {
    }
}
