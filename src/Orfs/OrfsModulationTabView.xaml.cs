namespace Xsa.Presentation.Orfs
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for OrfsModulationTabView.xaml
    /// </summary>
    public partial class OrfsModulationTabView : View
    {
    }
}
