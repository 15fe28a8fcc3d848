namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for QProbeDialogView.xaml
    /// </summary>
    public partial class QProbeDialogView : View
    {
    }
}
