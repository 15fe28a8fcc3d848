namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for GsmCarrierConfigDialogView.xaml
    /// </summary>
    public partial class GsmCarrierConfigDialogView : View
    {
    }
}
