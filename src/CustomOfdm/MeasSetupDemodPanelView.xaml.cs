namespace Xsa.Presentation.CustomOfdm
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeasSetupDemodPanelView.xaml
    /// </summary>
    public partial class MeasSetupDemodPanelView : View
    {
    }
}
