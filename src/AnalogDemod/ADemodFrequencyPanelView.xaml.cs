namespace Xsa.Presentation.AnalogDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ADemodFrequencyPanelView.xaml
    /// </summary>
    public partial class ADemodFrequencyPanelView : View
    {
    }
}
