namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PhaseNoiseSigTrackPanelView.xaml
    /// </summary>
    public partial class PhaseNoiseSigTrackPanelView : View
    {
    }
}
