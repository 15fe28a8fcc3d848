using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Interaction logic for LteDemodAdvView.xaml
    /// </summary>
    public partial class LteDemodAdvView : View
    {
    }
}
