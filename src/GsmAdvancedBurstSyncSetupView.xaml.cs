namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for GsmAdvancedBurstSyncSetupView.xaml
    /// </summary>
    public partial class GsmAdvancedBurstSyncSetupView : View
    {
    }
}
