namespace Xsa.Presentation.Emi
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EmiLisnEnv216SettingsView.xaml
    /// </summary>
    public partial class EmiLisnEnv216SettingsView : View
    {
    }
}
