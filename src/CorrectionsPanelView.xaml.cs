namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for CorrectionsPanelView.xaml
    /// </summary>
    public partial class CorrectionsPanelView : View
    {
    }
}
