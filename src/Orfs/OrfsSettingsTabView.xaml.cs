namespace Xsa.Presentation.Orfs
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for OrfsSettingsTabView.xaml
    /// </summary>
    public partial class OrfsSettingsTabView : View
    {
    }
}
