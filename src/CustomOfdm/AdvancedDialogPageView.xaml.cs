namespace Xsa.Presentation.CustomOfdm
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AdvancedDialogPageView.xaml
    /// </summary>
    public partial class AdvancedDialogPageView : View
    {
    }
}
