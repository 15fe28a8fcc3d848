namespace Xsa.Presentation.Emi.FrequencyScan
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FscMeasBarBlockGView.xaml
    /// </summary>
    public partial class FscMeasBarBlockGView : View
    {
    }
}
