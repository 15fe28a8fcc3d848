/*
 * Builds a compact analog-demodulation metrics display made of three tables and a deviation title.
 * The constructor stores the window title, result-name function and result number. Initialize then
 * reads the demodulation type from the measurement and registers a dependency on the detector
 * metric state. It also builds the tables, whose row counts, headers and cells are computed on
 * demand by ADemodResultUtils from Data and the cached demodulation type. The title, name and
 * result number can be replaced later through the public update methods.
 */
using System;
using Agilent.SA.Types;
using Graph = Agilent.SA.Graph.DrawEngine;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.ADemod;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.AnalogDemod
{
    [View(typeof(ADemodMetricsMiniView))]
    public class ADemodMetricsMiniViewModel : ResultViewModelEx
    {
        private DemodType _demodType;
        /// <summary>
        /// This default and the next one are kept only when the constructor receives null for the
        /// matching argument.
        /// </summary>
        private string _windowTitle = SoftpanelResources.Metrics;
        private Func<string> _resultNameFunc = SoftpanelResources.Methods.Metrics;
        /// <summary>
        /// This initializer never survives construction, because the constructor always assigns the
        /// resultNumber argument.
        /// </summary>
        private int _resultNumber = 4;

        public ADemodMetricsMiniViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, string windowTitle, Func<string> resultNameFunc, int resultNumber)
            : base(viewData, parent, locator, serviceContext)
        {
            if (windowTitle != null)
            {
                _windowTitle = windowTitle;
            }

            if (resultNameFunc != null)
            {
                _resultNameFunc = resultNameFunc;
            }

            _resultNumber = resultNumber;

            // For a derived type Initialize is skipped here, so the derived class has to call it
            // itself; otherwise no values or tables are registered.
            if (GetType() == typeof(ADemodMetricsMiniViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            // Runs before Measurement and Data are used below.
            base.Initialize();
            IDemodMeasInfoProvider measInfoProvider = Measurement.GetInterface<IDemodMeasInfoProvider>();

            // Read once; every table delegate below uses this cached value rather than querying
            // the measurement again.
            _demodType = measInfoProvider.DemodType;
            // The lambda defers formatting, so GetWindowTitle runs whenever the label is read.
            WindowTitle.LabelFunc = () => GetWindowTitle(_windowTitle);
            ResultName = "Mini Metrics";

            Name.GetFunction = _resultNameFunc;
            ResultNumber = _resultNumber;
            // Whenever the detector metric state in Data changes, MetricsDetectorChanged runs.
            AddValue(new DependencyValue(Data, "MetricsDetectorStateDependency", Data["DetectorMetricState"])
            {
                ChangedAction = MetricsDetectorChanged
            });
            ConfigureTopLeftResultsTable();
            ConfigureTopRightResultsTable();
            ConfigureRightResultsTable();
        }

        /// <summary>
        /// Each accessor casts the entry registered under the same key by AddValue in Initialize,
        /// so the keys must stay in step.
        /// </summary>
        public DependencyValue MetricsDetectorStateDependency
        {
            get { return (DependencyValue)Values["MetricsDetectorStateDependency"]; }
        }

        public LocalDataTable TopLeftMetricsResults
        {
            get { return (LocalDataTable)Values["TopLeftMetricsResults"]; }
        }

        public LocalDataTable TopRightMetricsResults
        {
            get { return (LocalDataTable)Values["TopRightMetricsResults"]; }
        }

        public LocalStringValue DeviationTitle
        {
            get { return (LocalStringValue)Values["DeviationTitle"]; }
        }

        public LocalDataTable RightMetricsResults
        {
            get { return (LocalDataTable)Values["RightMetricsResults"]; }
        }

        private void MetricsDetectorChanged()
        {
            // Assigns a new delegate of the same form, so the right table's row count is re-bound
            // to the current detector state in Data.
            RightMetricsResults.RowCountFunction = () => ADemodResultUtils.GetRightTableRowCount(Data, _demodType);
        }

        private void ConfigureTopLeftResultsTable()
        {
            AddValue(new LocalDataTable("TopLeftMetricsResults")
            {
                RowCountFunction = () => ADemodResultUtils.GetTopLeftTableRowCount(_demodType)
            });

            TopLeftMetricsResults.AddColumn(new TableResultColumn("TopLeftRowHeader")
            {
                GetFunction = i => ADemodResultUtils.GetTopLeftTableRowHeader(i, _demodType)
            });

            TopLeftMetricsResults.AddColumn(new TableResultColumn("TopLeftResultColumn")
            {
                GetFunction = i => ADemodResultUtils.GetTopLeftTableValues(i, Data, _demodType)
            });
        }

        private void ConfigureTopRightResultsTable()
        {
            AddValue(new LocalDataTable("TopRightMetricsResults")
            {
                RowCountFunction = () => ADemodResultUtils.GetTopRightTableRowCount(_demodType)
            });

            TopRightMetricsResults.AddColumn(new TableResultColumn("TopRightRowHeader")
            {
                GetFunction = i => ADemodResultUtils.GetTopRightTableRowHeader(i, _demodType)
            });

            TopRightMetricsResults.AddColumn(new TableResultColumn("TopRightResultColumn")
            {
                GetFunction = i => ADemodResultUtils.GetTopRightTableValues(i, Data, _demodType)
            });
        }

        private void ConfigureRightResultsTable()
        {
            var deviationTitleValue = new LocalStringValue("DeviationTitle");
            // Computed once at setup with a null second argument; nothing shown here updates it
            // afterwards.
            deviationTitleValue.Value = ADemodResultUtils.GetRightTableHeader(_demodType, null);

            AddValue(deviationTitleValue);

            AddValue(new LocalDataTable("RightMetricsResults")
            {
                RowCountFunction = () => ADemodResultUtils.GetRightTableRowCount(Data, _demodType)
            });

            // The row headers take Data as well as the demodulation type, unlike the top tables'
            // headers, so they can vary with the measurement data.
            RightMetricsResults.AddColumn(new TableResultColumn("RightRowHeader")
            {
                GetFunction = i => ADemodResultUtils.GetRightTableRowHeader(i, Data, _demodType)
            });
            RightMetricsResults.AddColumn(new TableResultColumn("ColumnAverageResults")
            {
                LabelFunction = GetColumn1Header,
                GetFunction = i => ADemodResultUtils.GetRightTableAverageResults(i, Data, _demodType)
            });
            RightMetricsResults.AddColumn(new TableResultColumn("ColumnMaxholdResults")
            {
                LabelFunction = GetColumn2Header,
                GetFunction = i => ADemodResultUtils.GetRightTableMaxholdResults(i, Data, _demodType)
            });
        }

        private string GetColumn1Header()
        {
            IBooleanParameter averageState = Data.SafeGet<IBooleanParameter>("Average State");
            // A missing parameter yields an empty header. When present, true gives Average and
            // false gives Current.
            if (averageState != null)
            {
                return averageState.Value ? SoftpanelResources.Average : SoftpanelResources.Current;
            }

            return string.Empty;
        }

        private string GetColumn2Header()
        {
            return SoftpanelResources.MaxHold;
        }

        public bool Is4UBox
        {
            get
            {
                var frontPanel = ServiceContext.Get<IFrontPanel>();
                // With no front panel service registered this returns false.
                return frontPanel != null && frontPanel.KeyboardLayout == KeyboardLayout.BoxKeyboard;
            }
        }

        public void UpdateWindowTitle(string winTitle, Func<string> resNameFunc)
        {
            // If WindowTitle is null, the result name is left unchanged too.
            if (WindowTitle != null)
            {
                // Captures a fixed string, replacing the GetWindowTitle formatting set up in
                // Initialize.
                WindowTitle.LabelFunc = () => winTitle;
                Name.GetFunction = resNameFunc;
            }
        }

        public void UpdateResultNumber(int newResultNumber)
        {
            // Sets only the displayed result number; _resultNumber keeps its constructor value.
            ResultNumber = newResultNumber;
        }
    }
}
