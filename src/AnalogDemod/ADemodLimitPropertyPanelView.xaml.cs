namespace Xsa.Presentation.AnalogDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ADemodLimitPropertyPanelView.xaml
    /// </summary>
    public partial class ADemodLimitPropertyPanelView : View
    {
    }
}
