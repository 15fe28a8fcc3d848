namespace Xsa.Presentation.SaveRecall
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SaveRecallMaskView.xaml
    /// </summary>
    public partial class SaveRecallMaskView : View
    {
    }
}
