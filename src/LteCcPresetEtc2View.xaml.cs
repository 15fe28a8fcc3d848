namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LteCcPresetEtc2View.xaml
    /// </summary>
    public partial class LteCcPresetEtc2View : View
    {
    }
}
