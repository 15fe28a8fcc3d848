namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeasureAtMarkerView.xaml
    /// </summary>
    public partial class MeasureAtMarkerView : View
    {
    }
}
