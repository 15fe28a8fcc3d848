namespace Xsa.Presentation.SpuriousEmission
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SpurAttenTabView.xaml
    /// </summary>
    public partial class SpurAttenTabView : View
    {
    }
}
