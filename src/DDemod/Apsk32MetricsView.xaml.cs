namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for Apsk32MetricsView.xaml
    /// </summary>
    public partial class Apsk32MetricsView : View
    {
    }
}
