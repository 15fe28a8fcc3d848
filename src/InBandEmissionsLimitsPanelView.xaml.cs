namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for InBandEmissionsLimitsPanelView.xaml
    /// </summary>
    public partial class InBandEmissionsLimitsPanelView : View
    {
    }
}
