namespace Xsa.Presentation.Emi
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SchDetectorsTableView.xaml
    /// </summary>
    public partial class SchDetectorsTableView : View
    {
    }
}
