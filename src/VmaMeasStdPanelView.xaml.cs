namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for VmaMeasStdPanelView.xaml
    /// </summary>
    public partial class VmaMeasStdPanelView : View
    {
    }
}
