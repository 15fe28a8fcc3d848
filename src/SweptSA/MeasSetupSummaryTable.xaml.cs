namespace Xsa.Presentation.SweptSA
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeasSetupSummaryTable.xaml
    /// </summary>
    public partial class MeasSetupSummaryTable : View
    {
    }
}
