using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Rho
{
    /// <summary>
    /// Interaction logic for RhoMeasDisplayView.xaml
    /// </summary>
    public partial class RhoMeasDisplayView : View
    {
    }
}
