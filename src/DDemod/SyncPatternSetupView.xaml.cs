namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SyncPatternSetupView.xaml
    /// </summary>
    public partial class SyncPatternSetupView : View
    {
    }
}
