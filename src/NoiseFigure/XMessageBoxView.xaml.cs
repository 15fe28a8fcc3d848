namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for XMessageBoxView.xaml
    /// </summary>
    public partial class XMessageBoxView : View
    {
    }
}
