namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for DataSourcePanelView.xaml
    /// </summary>
    public partial class DataSourcePanelView : View
    {
    }
}
