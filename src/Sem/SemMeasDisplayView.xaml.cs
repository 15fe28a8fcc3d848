namespace Xsa.Presentation.Sem
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SemMeasDisplayView.xaml
    /// </summary>
    public partial class SemMeasDisplayView : View
    {
    }
}
