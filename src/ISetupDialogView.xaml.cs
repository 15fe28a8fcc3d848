namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ISetupDialogView.xaml
    /// </summary>
    public partial class ISetupDialogView : View
    {
    }
}
