namespace Xsa.Presentation.Orfs
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for OrfsAdvancedSetupView.xaml
    /// </summary>
    public partial class OrfsAdvancedSetupView : View
    {
    }
}
