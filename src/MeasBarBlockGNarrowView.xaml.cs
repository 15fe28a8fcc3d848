namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeasBarBlockGNarrowView.xaml
    /// </summary>
    public partial class MeasBarBlockGNarrowView : View
    {
    }
}
