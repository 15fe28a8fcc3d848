namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for CorrectionPropertiesPanelView.xaml
    /// </summary>
    public partial class CorrectionPropertiesPanelView : View
    {
    }
}
