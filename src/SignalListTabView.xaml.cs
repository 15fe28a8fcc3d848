namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SignalListTabView.xaml
    /// </summary>
    public partial class SignalListTabView : View
    {
    }
}
