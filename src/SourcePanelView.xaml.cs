namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SourcePanelView.xaml
    /// </summary>
    public partial class SourcePanelView : View
    {
    }
}
