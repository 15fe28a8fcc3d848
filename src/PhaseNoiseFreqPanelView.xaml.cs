namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PhaseNoiseFreqPanelView.xaml
    /// </summary>
    public partial class PhaseNoiseFreqPanelView : View
    {
    }
}
