using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Rho
{
    /// <summary>
    /// Interaction logic for RhoChanLayerTabView.xaml
    /// </summary>
    public partial class RhoChanLayerTabView : View
    {
    }
}
