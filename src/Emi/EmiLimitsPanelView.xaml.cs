namespace Xsa.Presentation.Emi
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EmiLimitsPanelView.xaml
    /// </summary>
    public partial class EmiLimitsPanelView : View
    {
    }
}
