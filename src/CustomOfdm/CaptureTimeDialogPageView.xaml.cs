namespace Xsa.Presentation.CustomOfdm
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for CaptureTimeDialogPageView.xaml
    /// </summary>
    public partial class CaptureTimeDialogPageView : View
    {
    }
}
