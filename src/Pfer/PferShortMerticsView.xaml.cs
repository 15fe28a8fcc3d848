namespace Xsa.Presentation.Pfer
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PferShortMerticsView.xaml
    /// </summary>
    public partial class PferShortMerticsView : View
    {
    }
}
