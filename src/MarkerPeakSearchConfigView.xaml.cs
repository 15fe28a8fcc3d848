namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MarkerPeakSearchConfigView.xaml
    /// </summary>
    public partial class MarkerPeakSearchConfigView : View
    {
    }
}
