namespace Xsa.Presentation.SweptSA.SaveRecall
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SaRecallView.xaml
    /// </summary>
    public partial class SaRecallView : View
    {
    }
}
