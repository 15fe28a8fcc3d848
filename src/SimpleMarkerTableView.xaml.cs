namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SimpleMarkerTableView.xaml
    /// </summary>
    public partial class SimpleMarkerTableView : View
    {
    }
}
