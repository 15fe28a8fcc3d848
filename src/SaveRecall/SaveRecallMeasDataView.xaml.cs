namespace Xsa.Presentation.SaveRecall
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SaveRecallMeasDataView.xaml
    /// </summary>
    public partial class SaveRecallMeasDataView : View
    {
    }
}
