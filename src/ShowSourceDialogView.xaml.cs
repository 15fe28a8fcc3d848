namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ShowSourceDialogView.xaml
    /// </summary>
    public partial class ShowSourceDialogView : View
    {
    }
}
