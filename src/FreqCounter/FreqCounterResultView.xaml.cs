namespace Xsa.Presentation.FreqCounter
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FreqCounterResultView.xaml
    /// </summary>
    public partial class FreqCounterResultView : View
    {
    }
}
