namespace Xsa.Presentation.Sem
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SemLimitTabView.xaml
    /// </summary>
    public partial class SemLimitTabView : View
    {
    }
}
