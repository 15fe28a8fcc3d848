namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for DanDistListTabView.xaml
    /// </summary>
    public partial class DanDistListTabView : View
    {
    }
}
