namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TraceControlPanelView.xaml
    /// </summary>
    public partial class TraceControlPanelView : View
    {
    }
}
