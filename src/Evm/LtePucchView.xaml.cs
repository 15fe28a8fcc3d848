using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LtePucchView.xaml
    /// </summary>
    public partial class LtePucchView : View
    {
    }
}
