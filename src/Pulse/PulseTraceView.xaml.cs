#region Using Directives

using System.Windows;
using System.Windows.Controls;
using Keysight.XFramework.Controls;

#endregion

namespace Xsa.Presentation.Pulse
{
    /// <summary>
    /// This class implements the pulse trace view control.
    /// </summary>
    public partial class PulseTraceView : View
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the PulseTraceView class.
        /// </summary>
        public PulseTraceView()
        {
            // Loads the XAML layout and creates TraceControl, so any code using TraceControl must
            // come after this call.
            this.InitializeComponent();
        }
        #endregion

    }
}
