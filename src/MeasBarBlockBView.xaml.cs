namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeasBarBlockBView.xaml
    /// </summary>
    public partial class MeasBarBlockBView : View
    {
    }
}
