namespace Xsa.Presentation.Orfs
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for OrfsCustomOffsetLimitsView.xaml
    /// </summary>
    public partial class OrfsCustomOffsetLimitsView : View
    {
    }
}
