namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AmplitudeSignalPathView.xaml
    /// </summary>
    public partial class AmplitudeSignalPathView : View
    {
    }
}
