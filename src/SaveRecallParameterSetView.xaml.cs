namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SaveRecallParameterSetView.xaml
    /// </summary>
    public partial class SaveRecallParameterSetView : View
    {
    }
}
