namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for GenericTriggerPanelView.xaml
    /// </summary>
    public partial class GenericTriggerPanelView : View
    {
    }
}
