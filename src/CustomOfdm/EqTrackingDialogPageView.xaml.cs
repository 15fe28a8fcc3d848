namespace Xsa.Presentation.CustomOfdm
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EqTrackingDialogPageView.xaml
    /// </summary>
    public partial class EqTrackingDialogPageView : View
    {
    }
}
