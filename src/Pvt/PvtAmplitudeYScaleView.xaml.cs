namespace Xsa.Presentation.Pvt
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PvtAmplitudeYScaleView.xaml
    /// </summary>
    public partial class PvtAmplitudeYScaleView : View
    {
    }
}
