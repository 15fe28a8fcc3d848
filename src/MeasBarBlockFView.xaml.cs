namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeasBarBlockFView.xaml
    /// </summary>
    public partial class MeasBarBlockFView : View
    {
    }
}
