namespace Xsa.Presentation.CustomOfdm
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeasSetupCcPanelView.xaml
    /// </summary>
    public partial class MeasSetupCcPanelView : View
    {
    }
}
