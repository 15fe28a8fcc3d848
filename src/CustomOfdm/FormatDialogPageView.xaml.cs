namespace Xsa.Presentation.CustomOfdm
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FormatDialogPageView.xaml
    /// </summary>
    public partial class FormatDialogPageView : View
    {
    }
}
