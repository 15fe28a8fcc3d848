namespace Xsa.Presentation.Emi.FrequencyScan
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FscMeasureAtMarkerConfigView.xaml
    /// </summary>
    public partial class FscMeasureAtMarkerConfigView : View
    {
    }
}
