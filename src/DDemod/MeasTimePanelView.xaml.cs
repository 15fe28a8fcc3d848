namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeasTimePanelView.xaml
    /// </summary>
    public partial class MeasTimePanelView : View
    {
    }
}
