namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SettingsDisplayView.xaml
    /// </summary>
    public partial class SettingsDisplayView : View
    {
    }
}
