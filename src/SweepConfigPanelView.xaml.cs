namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SweepConfigPanelView.xaml
    /// </summary>
    public partial class SweepConfigPanelView : View
    {
    }
}
