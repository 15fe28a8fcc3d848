namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LteObwWndView.xaml
    /// </summary>
    public partial class LteObwWndView : View
    {
    }
}
