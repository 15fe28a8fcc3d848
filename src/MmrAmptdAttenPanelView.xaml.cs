namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MmrAmptdAttenPanelView.xaml
    /// </summary>
    public partial class MmrAmptdAttenPanelView : View
    {
    }
}
