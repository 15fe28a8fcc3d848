namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EditLossTableDialogView.xaml
    /// </summary>
    public partial class EditLossTableDialogView : View
    {
    }
}
