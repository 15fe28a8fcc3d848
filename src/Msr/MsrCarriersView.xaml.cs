namespace Xsa.Presentation.Msr
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MsrCarriersView.xaml
    /// </summary>
    public partial class MsrCarriersView : View
    {
    }
}
