namespace Xsa.Presentation.Emi.FrequencyScan
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FscSweepPanelView.xaml
    /// </summary>
    public partial class FscSweepPanelView : View
    {
    }
}
