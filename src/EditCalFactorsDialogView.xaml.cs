namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EditCalFactorsDialogView.xaml
    /// </summary>
    public partial class EditCalFactorsDialogView : View
    {
    }
}
