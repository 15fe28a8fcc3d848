namespace Xsa.Presentation.Emi.FrequencyScan
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FscMeasurePanelView.xaml
    /// </summary>
    public partial class FscMeasurePanelView : View
    {
    }
}
