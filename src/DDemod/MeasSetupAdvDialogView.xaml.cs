namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeasSetupAdvDialogView.xaml
    /// </summary>
    public partial class MeasSetupAdvDialogView : View
    {
    }
}
