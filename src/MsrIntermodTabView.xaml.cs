namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MsrIntermodTabView.xaml
    /// </summary>
    public partial class MsrIntermodTabView : View
    {
    }
}
