namespace Xsa.Presentation.Sem.Views
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SemOffsetSweepTabView.xaml
    /// </summary>
    public partial class SemOffsetSweepTabView : View
    {
    }
}
