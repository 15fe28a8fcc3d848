namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for GsmFrequencyPanelView.xaml
    /// </summary>
    public partial class GsmFrequencyPanelView : View
    {
    }
}
