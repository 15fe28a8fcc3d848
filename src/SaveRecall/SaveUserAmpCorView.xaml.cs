namespace Xsa.Presentation.SaveRecall
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SaveUserAmpCorView.xaml
    /// </summary>
    public partial class SaveUserAmpCorView : View
    {
    }
}
