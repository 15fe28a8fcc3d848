namespace Xsa.Presentation.Emi.FrequencyScan
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FscScanPanelView.xaml
    /// </summary>
    public partial class FscScanPanelView : View
    {
    }
}
