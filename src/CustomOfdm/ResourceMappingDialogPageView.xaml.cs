namespace Xsa.Presentation.CustomOfdm
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ResourceMappingDialogPageView.xaml
    /// </summary>
    public partial class ResourceMappingDialogPageView : View
    {
    }
}
