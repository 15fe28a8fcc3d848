namespace Xsa.Presentation.Sem
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SemOffsetBWTabView.xaml
    /// </summary>
    public partial class SemOffsetBWTabView : View
    {
    }
}
