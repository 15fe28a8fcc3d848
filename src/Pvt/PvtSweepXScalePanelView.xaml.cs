namespace Xsa.Presentation.Pvt
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PvtSweepXScalePanelView.xaml
    /// </summary>
    public partial class PvtSweepXScalePanelView : View
    {
    }
}
