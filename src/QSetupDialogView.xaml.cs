namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for QSetupDialogView.xaml
    /// </summary>
    public partial class QSetupDialogView : View
    {
    }
}
