namespace Xsa.Presentation.CustomOfdm
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ConfigCcDialogPageView.xaml
    /// </summary>
    public partial class ConfigCcDialogPageView : View
    {
    }
}
