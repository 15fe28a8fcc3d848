namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SignalConfigDialogView.xaml
    /// </summary>
    public partial class SignalConfigDialogView : View
    {
    }
}
