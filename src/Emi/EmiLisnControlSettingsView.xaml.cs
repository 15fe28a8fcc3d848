namespace Xsa.Presentation.Emi
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EmiLisnControlSettingsView.xaml
    /// </summary>
    public partial class EmiLisnControlSettingsView : View
    {
    }
}
