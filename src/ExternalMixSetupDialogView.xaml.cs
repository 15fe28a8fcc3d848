namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ExternalMixSetupDialogView.xaml
    /// </summary>
    public partial class ExternalMixSetupDialogView : View
    {
    }
}
