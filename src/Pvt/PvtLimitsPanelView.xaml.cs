namespace Xsa.Presentation.Pvt
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PvtLimitsPanelView.xaml
    /// </summary>
    public partial class PvtLimitsPanelView : View
    {
    }
}
