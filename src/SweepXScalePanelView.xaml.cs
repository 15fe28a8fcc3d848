namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SweepXScalePanelView.xaml
    /// </summary>
    public partial class SweepXScalePanelView : View
    {
    }
}
