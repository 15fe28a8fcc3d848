namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LteCcPresetEtc1View.xaml
    /// </summary>
    public partial class LteCcPresetEtc1View : View
    {
    }
}
