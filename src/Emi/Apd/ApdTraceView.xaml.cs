namespace Xsa.Presentation.Emi.Apd
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ApdTraceView.xaml
    /// </summary>
    public partial class ApdTraceView : View
    {
        /// <summary>
        /// The probability annotations sit left of the graph and the amplitude annotations below
        /// it.
        /// </summary>
        public ApdTraceView()
        {
            InitializeComponent();
        }
    }
}
