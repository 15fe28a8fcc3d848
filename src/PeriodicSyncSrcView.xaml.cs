namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PeriodicSyncSrcView.xaml
    /// </summary>
    public partial class PeriodicSyncSrcView : View
    {
    }
}
