namespace Xsa.Presentation.Emi
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MetersTabView.xaml
    /// </summary>
    public partial class MetersTabView : View
    {
    }
}
