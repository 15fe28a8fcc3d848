namespace Xsa.Presentation.Emi.FrequencyScan
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FscMeasBarBlockDView.xaml
    /// </summary>
    public partial class FscMeasBarBlockDView : View
    {
    }
}
