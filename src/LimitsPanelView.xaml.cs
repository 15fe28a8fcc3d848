namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LimitsPanelView.xaml
    /// </summary>
    public partial class LimitsPanelView : View
    {
    }
}
