namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EditCorrGroupDialogPageView.xaml
    /// </summary>
    public partial class EditCorrGroupDialogPageView : View
    {
    }
}
