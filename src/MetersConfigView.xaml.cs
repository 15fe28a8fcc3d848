namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MetersConfigView.xaml
    /// </summary>
    public partial class MetersConfigView : View
    {
    }
}
