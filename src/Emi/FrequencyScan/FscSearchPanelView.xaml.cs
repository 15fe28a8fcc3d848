namespace Xsa.Presentation.Emi.FrequencyScan
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FscSearchPanelView.xaml
    /// </summary>
    public partial class FscSearchPanelView : View
    {
    }
}
