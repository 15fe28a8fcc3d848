namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for GsmCarrierSetupTabView.xaml
    /// </summary>
    public partial class GsmCarrierSetupTabView : View
    {
    }
}
