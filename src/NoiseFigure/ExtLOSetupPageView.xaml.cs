namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ExtLOSetupPageView.xaml
    /// </summary>
    public partial class ExtLOSetupPageView : View
    {
    }
}
