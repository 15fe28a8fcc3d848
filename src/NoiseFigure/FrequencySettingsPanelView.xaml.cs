namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FrequencySettingsPanelView.xaml
    /// </summary>
    public partial class FrequencySettingsPanelView : View
    {
    }
}
