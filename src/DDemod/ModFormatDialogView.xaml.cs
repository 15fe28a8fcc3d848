namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ModFormatDialogView.xaml
    /// </summary>
    public partial class ModFormatDialogView : View
    {
    }
}
