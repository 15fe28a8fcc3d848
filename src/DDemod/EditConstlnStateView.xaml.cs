namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EditConstlnStateView.xaml
    /// </summary>
    public partial class EditConstlnStateView : View
    {
    }
}
