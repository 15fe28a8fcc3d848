namespace Xsa.Presentation.SaveRecall
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for RecallMeasDataView.xaml
    /// </summary>
    public partial class RecallMeasDataView : View
    {
    }
}
