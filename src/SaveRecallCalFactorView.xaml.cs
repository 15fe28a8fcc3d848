namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SaveRecallCalFactorView.xaml
    /// </summary>
    public partial class SaveRecallCalFactorView : View
    {
    }
}
