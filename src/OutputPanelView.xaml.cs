namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for OutputPanelView.xaml
    /// </summary>
    public partial class OutputPanelView : View
    {
    }
}
