namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for CalTabDialogView.xaml
    /// </summary>
    public partial class CalTabDialogView : View
    {
    }
}
