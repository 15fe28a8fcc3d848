namespace Xsa.Presentation.AnalogDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeasSetupFiltersPanelView.xaml
    /// </summary>
    public partial class MeasSetupFiltersPanelView : View
    {
    }
}
