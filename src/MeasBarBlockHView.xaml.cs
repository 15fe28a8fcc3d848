namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeasBarBlockHView.xaml
    /// </summary>
    public partial class MeasBarBlockHView : View
    {
    }
}
