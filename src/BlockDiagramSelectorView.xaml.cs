namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for BlockDiagramSelectorView.xaml
    /// </summary>
    public partial class BlockDiagramSelectorView : View
    {
    }
}
