namespace Xsa.Presentation.RfPower
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for RfPowerResultView.xaml
    /// </summary>
    public partial class RfPowerResultView : View
    {
    }
}
