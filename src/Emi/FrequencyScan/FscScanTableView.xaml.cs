namespace Xsa.Presentation.Emi.FrequencyScan
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FscScanTableView.xaml
    /// </summary>
    public partial class FscScanTableView : View
    {
    }
}
