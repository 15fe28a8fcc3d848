namespace Xsa.Presentation.Orfs
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for OrfsSweptMetricsView.xaml
    /// </summary>
    public partial class OrfsSweptMetricsView : View
    {
    }
}
