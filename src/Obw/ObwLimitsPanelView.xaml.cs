namespace Xsa.Presentation.Obw
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ObwLimitsPanelView.xaml
    /// </summary>
    public partial class ObwLimitsPanelView : View
    {
    }
}
