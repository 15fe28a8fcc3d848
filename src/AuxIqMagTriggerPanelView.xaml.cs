namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AuxIqMagTriggerPanelView.xaml
    /// </summary>
    public partial class AuxIqMagTriggerPanelView : View
    {
    }
}
