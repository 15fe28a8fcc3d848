namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SaveRecallTableView.xaml
    /// </summary>
    public partial class SaveRecallTableView : View
    {
    }
}
