namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for Fsk2MetricsView.xaml
    /// </summary>
    public partial class Fsk2MetricsView : View
    {
    }
}
