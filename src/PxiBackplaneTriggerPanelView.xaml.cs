namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PxiBackplaneTriggerPanelView.xaml
    /// </summary>
    public partial class PxiBackplaneTriggerPanelView : View
    {
    }
}
