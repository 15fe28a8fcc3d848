namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ServiceLockFuncAndLoCtrlPanelView.xaml
    /// </summary>
    public partial class ServiceLockFuncAndLoCtrlPanelView : View
    {
    }
}
