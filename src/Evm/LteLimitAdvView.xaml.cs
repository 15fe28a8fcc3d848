using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteLimitAdvView.xaml
    /// </summary>
    public partial class LteLimitAdvView : View
    {
    }
}
