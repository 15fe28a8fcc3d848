namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for Psk8MetricsView.xaml
    /// </summary>
    public partial class Psk8MetricsView : View
    {
    }
}
