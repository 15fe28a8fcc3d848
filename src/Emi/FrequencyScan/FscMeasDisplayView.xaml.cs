namespace Xsa.Presentation.Emi.FrequencyScan
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FscMeasDisplayView.xaml
    /// </summary>
    public partial class FscMeasDisplayView : View
    {
    }
}
