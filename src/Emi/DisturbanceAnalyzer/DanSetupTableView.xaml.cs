namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for DanSetupTableView.xaml
    /// </summary>
    public partial class DanSetupTableView : View
    {
    }
}
