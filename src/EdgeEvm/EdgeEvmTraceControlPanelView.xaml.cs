namespace Xsa.Presentation.EdgeEvm
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EdgeEvmTraceControlPanelView.xaml
    /// </summary>
    public partial class EdgeEvmTraceControlPanelView : View
    {
    }
}
