namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AuxIOPanelView.xaml
    /// </summary>
    public partial class AuxIOPanelView : View
    {
    }
}
