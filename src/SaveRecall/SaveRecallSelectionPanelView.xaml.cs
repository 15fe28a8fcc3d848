namespace Xsa.Presentation.SaveRecall
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SaveRecallSelectionPanelView.xaml
    /// </summary>
    public partial class SaveRecallSelectionPanelView : View
    {
    }
}
