namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TableFormMeasListView.xaml
    /// </summary>
    public partial class TableFormMeasListView : View
    {
    }
}
