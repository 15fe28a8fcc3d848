namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ProbeShowAdapterView.xaml
    /// </summary>
    public partial class ProbeShowAdapterView : View
    {
    }
}
