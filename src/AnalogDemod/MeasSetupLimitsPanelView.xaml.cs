namespace Xsa.Presentation.AnalogDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeasSetupLimitsPanelView.xaml
    /// </summary>
    public partial class MeasSetupLimitsPanelView : View
    {
    }
}
