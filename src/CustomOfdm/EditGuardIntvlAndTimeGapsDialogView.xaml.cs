namespace Xsa.Presentation.CustomOfdm
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EditGuardIntvlAndTimeGapsDialogView.xaml
    /// </summary>
    public partial class EditGuardIntvlAndTimeGapsDialogView : View
    {
    }
}
