namespace Xsa.Presentation.SpectralFlatness
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SpectralFlatnessMeasSetupSummaryTableView.xaml
    /// </summary>
    public partial class SpectralFlatnessMeasSetupSummaryTableView : View
    {
    }
}
