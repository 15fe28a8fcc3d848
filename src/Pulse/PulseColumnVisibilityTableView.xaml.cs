namespace Xsa.Presentation.Pulse
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PulseColumnVisibilityTableView.xaml
    /// </summary>
    public partial class PulseColumnVisibilityTableView : View
    {
    }
}
