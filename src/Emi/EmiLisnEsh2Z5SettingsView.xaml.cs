namespace Xsa.Presentation.Emi
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EmiLisnEsh2Z5SettingsView.xaml
    /// </summary>
    public partial class EmiLisnEsh2Z5SettingsView : View
    {
    }
}
