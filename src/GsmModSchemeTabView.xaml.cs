namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for GsmModSchemeTabView.xaml
    /// </summary>
    public partial class GsmModSchemeTabView : View
    {
    }
}
