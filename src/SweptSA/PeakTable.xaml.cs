namespace Xsa.Presentation.SweptSA
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PeakTable.xaml
    /// </summary>
    public partial class PeakTable : View
    {
    }
}
