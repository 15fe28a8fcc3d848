namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MsrFormatsTabView.xaml
    /// </summary>
    public partial class MsrFormatsTabView : View
    {
    }
}
