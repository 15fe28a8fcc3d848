namespace Xsa.Presentation.Pfer
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PferMeasDisplayView.xaml
    /// </summary>
    public partial class PferMeasDisplayView : View
    {
    }
}
