/*
 * Code-behind for the spur trace view, a framework View whose only code is a constructor that
 * loads the markup declared in its paired XAML file.
 */
using System.Diagnostics.CodeAnalysis;

namespace Xsa.Presentation.SpuriousEmission
{
    using System.Windows;
    using Agilent.SA.Graph;
    using Agilent.SA.Measurements.SpuriousEmission;
    using Xsa.Presentation.Graph;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    using RectangleF = System.Drawing.RectangleF;

    /// <summary>
    /// Spur meas TraceView user control, used to host a TraceControl.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1606:ElementDocumentationMustHaveSummary", Justification = "Reviewed. Suppression is OK here.")]
    public partial class SpurTraceView : Keysight.XFramework.Controls.View
    {
        public SpurTraceView()
        {
            // Loads the compiled XAML for this partial class and creates its declared elements.
            this.InitializeComponent();
        }
    }
}
