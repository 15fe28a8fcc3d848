namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TableResultView.xaml
    /// </summary>
    public partial class TableResultView : View
    {
    }
}
