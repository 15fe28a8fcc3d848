namespace Xsa.Presentation.Emi.Apd
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EditLimitDialogView.xaml
    /// </summary>
    public partial class EditLimitDialogView : View
    {
    }
}
