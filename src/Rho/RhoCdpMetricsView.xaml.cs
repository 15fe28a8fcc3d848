using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Rho
{
    /// <summary>
    /// Interaction logic for RhoCdpMetricsView.xaml.
    /// </summary>
    public partial class RhoCdpMetricsView : View
    {
        /// <summary>
        /// Loads the XAML-defined content for the view.
        /// </summary>
        public RhoCdpMetricsView()
        {
            InitializeComponent();
        }
    }
}
