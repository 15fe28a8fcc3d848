namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ConnectivityColumnView.xaml
    /// </summary>
    public partial class ConnectivityColumnView : View
    {
    }
}
