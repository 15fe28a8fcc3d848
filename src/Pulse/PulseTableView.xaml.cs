namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PulseTableView.xaml
    /// </summary>
    public partial class PulseTableView : View
    {
    }
}
