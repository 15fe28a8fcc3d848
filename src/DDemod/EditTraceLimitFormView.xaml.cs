namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EditTraceLimitFormView.xaml
    /// </summary>
    public partial class EditTraceLimitFormView : View
    {
    }
}
