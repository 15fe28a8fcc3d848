namespace Xsa.Presentation.PowerControl
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SyncTabView.xaml
    /// </summary>
    public partial class SyncTabView : View
    {
    }
}
