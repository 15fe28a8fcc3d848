/*
 * Builds a result table with one row per decade of the log plot and a column for each of the three
 * traces. Row count, frequency-offset text and trace values are all worked out on demand from the
 * measurement data by DecadeTableUtils each time a cell is read. The trace column getters read the
 * trace array fetched once during Initialize, so cells reflect whatever list values those trace
 * entries hold when the table is redrawn.
 */
using Agilent.SA.Measurements.LogPlot;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.LogPlot
{
    [View(typeof(LogPlotDecadeTableView))]
    internal class LogPlotDecadeTableViewModel : ResultViewModelEx
    {
        public LogPlotDecadeTableViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            ResultName = "Table";

            // Initialize runs here only for an object of exactly this type; for a derived type the
            // call is skipped.
            if (GetType() == typeof(LogPlotDecadeTableViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Hides the base Initialize but calls it first, so the base setup exists before the title,
        /// name and table are added.
        /// </summary>
        private void Initialize()
        {
            base.Initialize();
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Table);
            Name.GetFunction = SoftpanelResources.Methods.Table;

            // DecadeTable further down reads this entry back from Values by the same name, so the
            // key and the property must match.
            AddValue(new LocalDataTable("DecadeTable")
            {
                RowCountFunction = () => DecadeTableUtils.GetRowCount(Data)
            });

            DecadeTable.AddColumn(
                new TableResultColumn("FreqOffset")
                {
                    LabelFunction = () => SoftpanelResources.Methods.FrequencyOffset(),
                    GetFunction = GetFreqOffsetFormattedValue
                });
            // The array is read once here and captured by the three column getters below; those
            // getters index entries 0, 1 and 2 when a cell is drawn, so the array must then hold
            // at least three traces whose values are LogPlotListValue.
            IListParameterArray traces = Data.SafeGet<IListParameterArray>("ResultTraceArray");
            // Each trace column computes the row's decade value from the row index and then looks
            // up that trace's value at that decade; the style uses the matching zero-based trace
            // colour.
            DecadeTable.AddColumn(
                new TableResultColumn("Trace1")
                {
                    LabelFunction = () => SoftpanelResources.Trace + 1,
                    GetFunction = (int i) => DecadeTableUtils.GetTraceValue(DecadeTableUtils.GetDecadeValue(i, Data), (LogPlotListValue)traces[0].Value),
                    StyleFunc = (int i) => TraceDetectorUtils.GetTraceColor(0, View)
                });
            DecadeTable.AddColumn(
                new TableResultColumn("Trace2")
                {
                    LabelFunction = () => SoftpanelResources.Trace + 2,
                    GetFunction = (int i) => DecadeTableUtils.GetTraceValue(DecadeTableUtils.GetDecadeValue(i, Data), (LogPlotListValue)traces[1].Value),
                    StyleFunc = (int i) => TraceDetectorUtils.GetTraceColor(1, View)
                });
            DecadeTable.AddColumn(
                new TableResultColumn("Trace3")
                {
                    LabelFunction = () => SoftpanelResources.Trace + 3,
                    GetFunction = (int i) => DecadeTableUtils.GetTraceValue(DecadeTableUtils.GetDecadeValue(i, Data), (LogPlotListValue)traces[2].Value),
                    StyleFunc = (int i) => TraceDetectorUtils.GetTraceColor(2, View)
                });
        }

        public LocalDataTable DecadeTable => (LocalDataTable)Values["DecadeTable"];

        private string GetFreqOffsetFormattedValue(int i)
        {
            IFrequencyParameter lower = Data.SafeGet<IFrequencyParameter>(NameStrings.MultiplierHandler);
            lower.Value = DecadeTableUtils.GetDecadeValue(i, Data);
            return lower.FormattedValue;
        }
    }
}
