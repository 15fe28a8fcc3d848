namespace Xsa.Presentation.PowerControl
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PowerControlMeasDisplayView.xaml
    /// </summary>
    public partial class PowerControlMeasDisplayView : View
    {
    }
}
