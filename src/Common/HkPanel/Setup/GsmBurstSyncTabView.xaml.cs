namespace Xsa.Presentation.Common.HkPanel.Setup
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for GsmBurstSyncTabView.xaml
    /// </summary>
    public partial class GsmBurstSyncTabView : View
    {
    }
}
