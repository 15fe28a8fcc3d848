namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for Msk1MetricsView.xaml
    /// </summary>
    public partial class Msk1MetricsView : View
    {
    }
}
