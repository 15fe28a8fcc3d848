namespace Xsa.Presentation.Emi
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EmiAdvancedPanelView.xaml
    /// </summary>
    public partial class EmiAdvancedPanelView : View
    {
    }
}
