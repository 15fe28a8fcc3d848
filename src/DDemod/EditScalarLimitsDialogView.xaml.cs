namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EditScalarLimitsDialogView.xaml
    /// </summary>
    public partial class EditScalarLimitsDialogView : View
    {
    }
}
