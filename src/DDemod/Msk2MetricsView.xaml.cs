namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for Msk2MetricsView.xaml
    /// </summary>
    public partial class Msk2MetricsView : View
    {
    }
}
