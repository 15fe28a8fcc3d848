namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for DecodePanelView.xaml
    /// </summary>
    public partial class DecodePanelView : View
    {
    }
}
