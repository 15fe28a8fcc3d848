namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AmplitudeRangeView.xaml
    /// </summary>
    public partial class AmplitudeRangeView : View
    {
    }
}
