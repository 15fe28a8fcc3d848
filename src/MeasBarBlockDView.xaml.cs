namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeasBarBlockDView.xaml
    /// </summary>
    public partial class MeasBarBlockDView : View
    {
    }
}
