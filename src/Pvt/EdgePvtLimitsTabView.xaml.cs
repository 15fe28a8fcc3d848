namespace Xsa.Presentation.Pvt
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EdgePvtLimitsTabView.xaml
    /// </summary>
    public partial class EdgePvtLimitsTabView : View
    {
    }
}
