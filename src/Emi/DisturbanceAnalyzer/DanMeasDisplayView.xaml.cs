namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for DanMeasDisplayView.xaml
    /// </summary>
    public partial class DanMeasDisplayView : View
    {
    }
}
