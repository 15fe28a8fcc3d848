namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for DDemodMeasBarBlockEView.xaml
    /// </summary>
    public partial class DDemodMeasBarBlockEView : View
    {
    }
}
