namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EditCorrGroupCompDialogView.xaml
    /// </summary>
    public partial class EditCorrGroupCompDialogView : View
    {
    }
}
