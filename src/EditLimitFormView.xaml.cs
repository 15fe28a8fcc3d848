namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EditLimitFormView.xaml
    /// </summary>
    public partial class EditLimitFormView : View
    {
    }
}
