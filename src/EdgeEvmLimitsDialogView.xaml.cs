namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EdgeEvmLimitsDialogView.xaml
    /// </summary>
    public partial class EdgeEvmLimitsDialogView : View
    {
    }
}
