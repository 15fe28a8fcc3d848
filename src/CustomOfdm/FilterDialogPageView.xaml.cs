namespace Xsa.Presentation.CustomOfdm
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FilterDialogPageView.xaml
    /// </summary>
    public partial class FilterDialogPageView : View
    {
    }
}
