namespace Xsa.Presentation.SweptSA.SaveRecall
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SaSaveView.xaml
    /// </summary>
    public partial class SaSaveView : View
    {
    }
}
