namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for DemodPanelView.xaml
    /// </summary>
    public partial class DemodPanelView : View
    {
    }
}
