namespace Xsa.Presentation.LTEA
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LteMeasStandardView.xaml
    /// </summary>
    public partial class LteMeasStandardView : View
    {
    }
}
