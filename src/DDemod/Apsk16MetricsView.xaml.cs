namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for Apsk16MetricsView.xaml
    /// </summary>
    public partial class Apsk16MetricsView : View
    {
    }
}
