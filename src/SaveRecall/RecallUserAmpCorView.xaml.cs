namespace Xsa.Presentation.SaveRecall
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for RecallUserAmpCorView.xaml
    /// </summary>
    public partial class RecallUserAmpCorView : View
    {
    }
}
