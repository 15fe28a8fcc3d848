namespace Xsa.Presentation.Harmonics
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for RangeTableQuickView.xaml
    /// </summary>
    public partial class RangeTableQuickView : View
    {
    }
}
