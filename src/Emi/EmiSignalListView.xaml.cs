namespace Xsa.Presentation.Emi
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EmiSignalListView.xaml
    /// </summary>
    public partial class EmiSignalListView : View
    {
    }
}
