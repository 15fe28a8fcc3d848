namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeasStdPanelView.xaml
    /// </summary>
    public partial class MeasStdPanelView : View
    {
    }
}
