namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SelectSourceDialogView.xaml
    /// </summary>
    public partial class SelectSourceDialogView : View
    {
    }
}
