namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for DanMeasSetupSettingsView.xaml
    /// </summary>
    public partial class DanMeasSetupSettingsView : View
    {
    }
}
