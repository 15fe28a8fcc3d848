namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ExtGainPanelView.xaml
    /// </summary>
    public partial class ExtGainPanelView : View
    {
    }
}
