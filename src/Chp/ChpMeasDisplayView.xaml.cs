namespace Xsa.Presentation.Chp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ChpMeasDisplayView.xaml
    /// </summary>
    public partial class ChpMeasDisplayView : View
    {
    }
}
