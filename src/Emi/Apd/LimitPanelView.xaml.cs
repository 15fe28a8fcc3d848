namespace Xsa.Presentation.Emi.Apd
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LimitPanelView.xaml
    /// </summary>
    public partial class LimitPanelView : View
    {
    }
}
