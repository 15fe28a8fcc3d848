namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for NfigMeasBarBlockDView.xaml
    /// </summary>
    public partial class NfigMeasBarBlockDView : View
    {
    }
}
