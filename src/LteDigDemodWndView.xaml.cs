namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LteDigDemodWndView.xaml
    /// </summary>
    public partial class LteDigDemodWndView : View
    {
    }
}
