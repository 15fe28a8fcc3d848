namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeasBarBlockCView.xaml
    /// </summary>
    public partial class MeasBarBlockCView : View
    {
    }
}
