namespace Xsa.Presentation.Chp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ChpCarrierInfoView.xaml
    /// </summary>
    public partial class ChpCarrierInfoView : View
    {
    }
}
