namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EditCorrectionDialogPageView.xaml
    /// </summary>
    public partial class EditCorrectionDialogPageView : View
    {
    }
}
