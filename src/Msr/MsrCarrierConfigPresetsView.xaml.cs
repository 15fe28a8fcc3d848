namespace Xsa.Presentation.Msr
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MsrCarrierConfigPresetsView.xaml
    /// </summary>
    public partial class MsrCarrierConfigPresetsView : View
    {
    }
}
