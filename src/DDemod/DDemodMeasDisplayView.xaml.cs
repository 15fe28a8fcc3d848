namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for DDemodMeasDisplayView.xaml
    /// </summary>
    public partial class DDemodMeasDisplayView : View
    {
    }
}
