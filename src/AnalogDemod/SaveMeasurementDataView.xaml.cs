namespace Xsa.Presentation.AnalogDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SaveMeasurementDataView.xaml
    /// </summary>
    public partial class SaveMeasurementDataView : View
    {
    }
}
