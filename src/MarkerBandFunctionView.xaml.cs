namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MarkerBandFunctionView.xaml
    /// </summary>
    public partial class MarkerBandFunctionView : View
    {
    }
}
