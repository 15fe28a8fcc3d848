namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AmplitudeAttenuationView.xaml
    /// </summary>
    public partial class AmplitudeAttenuationView : View
    {
    }
}
