namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EmiTraceDetMeasBarView.xaml
    /// </summary>
    public partial class EmiTraceDetMeasBarView : View
    {
    }
}
