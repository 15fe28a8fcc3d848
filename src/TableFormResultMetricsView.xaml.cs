namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TableFormResultMetricsView.xaml
    /// </summary>
    public partial class TableFormResultMetricsView : View
    {
    }
}
