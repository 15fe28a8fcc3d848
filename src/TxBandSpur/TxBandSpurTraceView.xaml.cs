using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.TxBandSpur
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// TxBandSpurTraceView view(contents area)
    /// </summary>
    public partial class TxBandSpurTraceView : View
    {
        /// <summary>
        /// initialize class instance
        /// </summary>
        public TxBandSpurTraceView()
        {
            // Loads the XAML, which holds a single BasicGraph named TraceControl.
            this.InitializeComponent();
        }
    } // end class TxBandSpurTraceView
} // end namespace Xsa.Presentation.TxBandSpur
