namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeasTabDialogView.xaml
    /// </summary>
    public partial class MeasTabDialogView : View
    {
    }
}
