namespace Xsa.Presentation.Emi.FrequencyScan
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FscMeasSetupSettingsPanelView.xaml
    /// </summary>
    public partial class FscMeasSetupSettingsPanelView : View
    {
    }
}
