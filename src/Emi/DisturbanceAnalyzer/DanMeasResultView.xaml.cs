namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for DanMeasResultView.xaml
    /// </summary>
    public partial class DanMeasResultView : View
    {
    }
}
