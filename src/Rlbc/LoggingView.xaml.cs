namespace Xsa.Presentation.Rlbc
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LoggingView.xaml
    /// </summary>
    public partial class LoggingView : View
    {
    }
}
