namespace Xsa.Presentation.SaveRecall
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for RecallView.xaml
    /// </summary>
    public partial class RecallView : View
    {
    }
}
