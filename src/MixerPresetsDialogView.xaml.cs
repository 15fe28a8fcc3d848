namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MixerPresetsDialogView.xaml
    /// </summary>
    public partial class MixerPresetsDialogView : View
    {
    }
}
