namespace Xsa.Presentation.Emi
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EmiDetectorsTableView.xaml
    /// </summary>
    public partial class EmiDetectorsTableView : View
    {
    }
}
