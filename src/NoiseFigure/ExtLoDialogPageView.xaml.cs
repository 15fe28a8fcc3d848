namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ExtLoDialogPageView.xaml
    /// </summary>
    public partial class ExtLoDialogPageView : View
    {
    }
}
