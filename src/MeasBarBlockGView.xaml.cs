namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeasBarBlockGView.xaml
    /// </summary>
    public partial class MeasBarBlockGView : View
    {
    }
}
