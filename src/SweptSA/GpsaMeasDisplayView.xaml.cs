namespace Xsa.Presentation.SweptSA
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for GpsaMeasDisplayView.xaml
    /// </summary>
    public partial class GpsaMeasDisplayView : View
    {
    }
}
