namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for DDemodSweepXScalePanelView.xaml
    /// </summary>
    public partial class DDemodSweepXScalePanelView : View
    {
    }
}
