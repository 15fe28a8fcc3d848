namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EnrDialogPageView.xaml
    /// </summary>
    public partial class EnrDialogPageView : View
    {
    }
}
