namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for CalibrateProbeDialogView.xaml
    /// </summary>
    public partial class CalibrateProbeDialogView : View
    {
    }
}
