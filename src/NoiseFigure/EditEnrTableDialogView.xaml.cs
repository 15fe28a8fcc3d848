namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EditEnrTableDialogView.xaml
    /// </summary>
    public partial class EditEnrTableDialogView : View
    {
    }
}
