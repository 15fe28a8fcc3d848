/*
 * Code-behind for the spur metrics table view. It is a framework View whose layout is declared in
 * its paired XAML, and its constructor only loads that markup.
 */
using System.Diagnostics.CodeAnalysis;

namespace Xsa.Presentation.SpuriousEmission
{
    using System.Windows;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements.SpuriousEmission;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Keysight.XFramework.Presentation.InterPlugin;

    /// <summary>
    /// The results view for spur (table).
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1606:ElementDocumentationMustHaveSummary", Justification = "Reviewed. Suppression is OK here.")]
    public partial class SpurResultMetricsTableView : Keysight.XFramework.Controls.View
    {
        public SpurResultMetricsTableView()

        {
            // Builds the element tree declared in the XAML, so named elements exist before the
            // view is used.
            InitializeComponent();
        }
    }

}
