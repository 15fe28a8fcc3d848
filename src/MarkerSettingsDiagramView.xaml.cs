namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MarkerSettingsDiagramView.xaml
    /// </summary>
    public partial class MarkerSettingsDiagramView : View
    {
    }
}
