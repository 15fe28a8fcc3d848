namespace Xsa.Presentation.PowerControl
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TimeTabView.xaml
    /// </summary>
    public partial class TimeTabView : View
    {
    }
}
