namespace Xsa.Presentation.LTEA
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LteCcView.xaml
    /// </summary>
    public partial class LteCcView : View
    {
    }
}
