namespace Xsa.Presentation.EdgeEvm
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EdgeEvmDemodBitsView.xaml
    /// </summary>
    public partial class EdgeEvmDemodBitsView : View
    {
    }
}
