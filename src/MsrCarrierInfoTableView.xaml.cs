namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MsrCarrierInfoTableView.xaml
    /// </summary>
    public partial class MsrCarrierInfoTableView : View
    {
    }
}
