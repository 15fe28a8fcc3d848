namespace Xsa.Presentation.Orfs
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for OrfsSwitchingTabView.xaml
    /// </summary>
    public partial class OrfsSwitchingTabView : View
    {
    }
}
