namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SweepControlPanelView.xaml
    /// </summary>
    public partial class SweepControlPanelView : View
    {
    }
}
