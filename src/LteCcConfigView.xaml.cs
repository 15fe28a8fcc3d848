namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LteCcConfigView.xaml
    /// </summary>
    public partial class LteCcConfigView : View
    {
    }
}
