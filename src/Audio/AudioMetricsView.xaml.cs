namespace Xsa.Presentation.Audio
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AudioMetricsView.xaml
    /// </summary>
    public partial class AudioMetricsView : View
    {
    }
}
