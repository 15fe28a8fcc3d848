namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeasBarView.xaml
    /// </summary>
    public partial class MeasBarView : View
    {
    }
}
