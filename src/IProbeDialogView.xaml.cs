namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for IProbeDialogView.xaml
    /// </summary>
    public partial class IProbeDialogView : View
    {
    }
}
