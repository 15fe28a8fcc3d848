namespace Xsa.Presentation.SaveRecall
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SaveUserLimitView.xaml
    /// </summary>
    public partial class SaveUserLimitView : View
    {
    }
}
