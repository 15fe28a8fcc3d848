namespace Xsa.Presentation.AnalogDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FMStereoDecodingResultView.xaml
    /// </summary>
    public partial class FMStereoDecodingResultView : View
    {
    }
}
