namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LteAcpWndView.xaml
    /// </summary>
    public partial class LteAcpWndView : View
    {
    }
}
