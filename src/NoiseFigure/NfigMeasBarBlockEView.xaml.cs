namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for NfigMeasBarBlockEView.xaml
    /// </summary>
    public partial class NfigMeasBarBlockEView : View
    {
    }
}
