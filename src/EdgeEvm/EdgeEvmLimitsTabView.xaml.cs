namespace Xsa.Presentation.EdgeEvm
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EdgeEvmLimitsTabView.xaml
    /// </summary>
    public partial class EdgeEvmLimitsTabView : View
    {
    }
}
