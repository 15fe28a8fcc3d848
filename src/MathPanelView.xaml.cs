namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MathPanelView.xaml
    /// </summary>
    public partial class MathPanelView : View
    {
    }
}
