namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for VmaMeasStdPresetsDialogView.xaml
    /// </summary>
    public partial class VmaMeasStdPresetsDialogView : View
    {
    }
}
