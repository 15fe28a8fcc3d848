namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EditCorrectionSettingDialogView.xaml
    /// </summary>
    public partial class EditCorrectionSettingDialogView : View
    {
    }
}
