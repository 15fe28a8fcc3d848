namespace Xsa.Presentation.Harmonics
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for RangeTableSettingsPanelView.xaml
    /// </summary>
    public partial class RangeTableSettingsPanelView : View
    {
    }
}
