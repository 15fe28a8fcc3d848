namespace Xsa.Presentation.SaveRecall
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for RecallUserLimitView.xaml
    /// </summary>
    public partial class RecallUserLimitView : View
    {
    }
}
