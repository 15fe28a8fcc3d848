namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LteRecallCcSetupView.xaml
    /// </summary>
    public partial class LteRecallCcSetupView : View
    {
    }
}
