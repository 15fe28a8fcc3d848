namespace Xsa.Presentation.Chp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ChpLimitsPanelView.xaml
    /// </summary>
    public partial class ChpLimitsPanelView : View
    {
    }
}
