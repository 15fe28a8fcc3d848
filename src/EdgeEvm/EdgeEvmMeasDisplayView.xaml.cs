namespace Xsa.Presentation.EdgeEvm
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EdgeEvmMeasDisplayView.xaml
    /// </summary>
    public partial class EdgeEvmMeasDisplayView : View
    {
    }
}
