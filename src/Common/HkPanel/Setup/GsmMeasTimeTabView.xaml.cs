namespace Xsa.Presentation.Common.HkPanel.Setup
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for GsmMeasTimeTabView.xaml
    /// </summary>
    public partial class GsmMeasTimeTabView : View
    {
    }
}
