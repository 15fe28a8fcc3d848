namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for RecordingPanelView.xaml
    /// </summary>
    public partial class RecordingPanelView : View
    {
    }
}
