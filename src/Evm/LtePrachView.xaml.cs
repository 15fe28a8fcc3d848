using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LtePrachView.xaml
    /// </summary>
    public partial class LtePrachView : View
    {
    }
}
