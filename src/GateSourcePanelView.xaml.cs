namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for GateSourcePanelView.xaml
    /// </summary>
    public partial class GateSourcePanelView : View
    {
    }
}
