namespace Xsa.Presentation.SweptSA
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeasSetupPanelView.xaml
    /// </summary>
    public partial class MeasSetupPanelView : View
    {
    }
}
