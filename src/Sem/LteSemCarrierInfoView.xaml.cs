namespace Xsa.Presentation.Sem
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LteSemCarrierInfoView.xaml
    /// </summary>
    public partial class LteSemCarrierInfoView : View
    {
    }
}
