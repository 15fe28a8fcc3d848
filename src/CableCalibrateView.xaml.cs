namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for CableCalibrateView.xaml
    /// </summary>
    public partial class CableCalibrateView : View
    {
    }
}
