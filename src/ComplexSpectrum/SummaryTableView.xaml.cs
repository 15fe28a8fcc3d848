namespace Xsa.Presentation.ComplexSpectrum
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SummaryTableView.xaml
    /// </summary>
    public partial class SummaryTableView : View
    {
    }
}
