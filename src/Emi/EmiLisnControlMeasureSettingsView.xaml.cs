namespace Xsa.Presentation.Emi
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EmiLisnControlMeasureSettingsView.xaml
    /// </summary>
    public partial class EmiLisnControlMeasureSettingsView : View
    {
    }
}
