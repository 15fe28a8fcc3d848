namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LteCcPresetsView.xaml
    /// </summary>
    public partial class LteCcPresetsView : View
    {
    }
}
