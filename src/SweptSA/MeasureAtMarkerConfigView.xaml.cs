namespace Xsa.Presentation.SweptSA
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeasureAtMarkerConfigView.xaml
    /// </summary>
    public partial class MeasureAtMarkerConfigView : View
    {
    }
}
