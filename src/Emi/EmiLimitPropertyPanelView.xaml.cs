namespace Xsa.Presentation.Emi
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EmiLimitPropertyPanelView.xaml
    /// </summary>
    public partial class EmiLimitPropertyPanelView : View
    {
    }
}
