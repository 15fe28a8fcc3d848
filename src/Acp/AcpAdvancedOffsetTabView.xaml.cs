namespace Xsa.Presentation.Acp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AcpAdvancedOffsetTabView.xaml
    /// </summary>
    public partial class AcpAdvancedOffsetTabView : View
    {
    }
}
