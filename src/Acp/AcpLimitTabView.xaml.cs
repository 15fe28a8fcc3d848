namespace Xsa.Presentation.Acp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AcpLimitTabView.xaml
    /// </summary>
    public partial class AcpLimitTabView : View
    {
    }
}
