namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for BlankResultView.xaml
    /// </summary>
    public partial class BlankResultView : View
    {
    }
}
