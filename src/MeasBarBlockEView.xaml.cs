namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeasBarBlockEView.xaml
    /// </summary>
    public partial class MeasBarBlockEView : View
    {
    }
}
