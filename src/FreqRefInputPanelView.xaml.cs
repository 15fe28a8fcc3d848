namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FreqRefInputPanelView.xaml
    /// </summary>
    public partial class FreqRefInputPanelView : View
    {
    }
}
