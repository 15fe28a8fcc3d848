namespace Xsa.Presentation.Trfl
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TrflResultView.xaml
    /// </summary>
    public partial class TrflResultView : View
    {
    }
}
