namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AmplitudeYScaleView.xaml
    /// </summary>
    public partial class AmplitudeYScaleView : View
    {
    }
}
