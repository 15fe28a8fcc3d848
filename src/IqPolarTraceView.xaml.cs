namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for IqPolarTraceView.xaml
    /// </summary>
    public partial class IqPolarTraceView : View
    {
    }
}
