namespace Xsa.Presentation.CustomOfdm
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeasSetupMeasTimePanelView.xaml
    /// </summary>
    public partial class MeasSetupMeasTimePanelView : View
    {
    }
}
