namespace Xsa.Presentation.Chp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MsrChpCarrierInfoView.xaml
    /// </summary>
    public partial class MsrChpCarrierInfoView : View
    {
    }
}
