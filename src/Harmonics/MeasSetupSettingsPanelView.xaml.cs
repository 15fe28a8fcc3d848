namespace Xsa.Presentation.Harmonics
{
    using Keysight.XFramework.Controls;

	/// <summary>
    /// Interaction logic for MeasSetupSettingsPanelView.xaml
    /// </summary>
    public partial class MeasSetupSettingsPanelView : View
    {
    }
}
