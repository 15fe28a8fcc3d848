namespace Xsa.Presentation.Ccdf
{
    /// <summary>
    /// Interaction logic for CcdfMetricsView.xaml
    /// </summary>
    public partial class CcdfMetricsView : Keysight.XFramework.Controls.View
    {
        /// <summary>
        /// The view adds no logic; its behavior comes from View.
        /// </summary>
        public CcdfMetricsView()
        {
        }
    }
}
