namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PulseScoringTabView.xaml
    /// </summary>
    public partial class PulseScoringTabView : View
    {
    }
}
