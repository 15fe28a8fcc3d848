namespace Xsa.Presentation.PowerControl
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AdvancedDialogView.xaml
    /// </summary>
    public partial class AdvancedDialogView : View
    {
    }
}
