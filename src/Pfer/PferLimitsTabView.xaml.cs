namespace Xsa.Presentation.Pfer
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PferLimitsTabView.xaml
    /// </summary>
    public partial class PferLimitsTabView : View
    {
    }
}
