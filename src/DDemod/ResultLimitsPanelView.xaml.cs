namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ResultLimitsPanelView.xaml
    /// </summary>
    public partial class ResultLimitsPanelView : View
    {
    }
}
