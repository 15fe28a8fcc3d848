namespace Xsa.Presentation.Emi.FrequencyScan
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FscMarkerToView.xaml
    /// </summary>
    public partial class FscMarkerToView : View
    {
    }
}
