namespace Xsa.Presentation.SweptSA
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TraceDetMeasBarView.xaml
    /// </summary>
    public partial class TraceDetMeasBarView : View
    {
    }
}
