/*
 * Builds the three tables of a code domain power metrics view. Two summary tables take their rows
 * from _leftResultMetrics and _rightResultMetrics, which SetVisibility rebuilds when the "Radio
 * Device" parameter changes; the base device gets extra PSCH and SSCH rows. The active channel
 * table reads a flat OVSF results vector in groups of five numbers per channel, and an RCDE vector
 * with the same stride. OnUpdateResultSource copies both vectors into local arrays and hides the
 * IQ column for the base device. Every cell is computed on demand by a lambda over the current
 * list or array.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Xsa.Presentation.Common;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Xsa.Presentation.Graph;
using Keysight.Ccl.Api.UI;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.DemodMeasUtil;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rho
{
    [ViewAttribute(typeof(RhoCdpMetricsView))]
    public class RhoCdpMetricsViewModel : ResultViewModelEx
    {
        /// <summary>
        /// Both lists start empty, so the summary tables report zero rows until SetVisibility
        /// replaces them.
        /// </summary>
        private List<ResultItem> _leftResultMetrics = new List<ResultItem>();
        private List<ResultItem> _rightResultMetrics = new List<ResultItem>();

        /// <summary>
        /// Flat array with five values per active channel: a row's code info starts at offset i*5,
        /// and offsets 2, 3 and 4 of each group are read as the IQ part, power and CDE.
        /// </summary>
        private double[] _ovsfResults;
        /// <summary>
        /// Indexed with the same stride of five as _ovsfResults; only offset 3 of each group is
        /// read, for the RCDE column.
        /// </summary>
        private double[] _rcdeResults;

        /// <summary>
        /// Kept in a field so OnUpdateResultSource can switch the IQ column's visibility on each
        /// update.
        /// </summary>
        private TableResultColumn _tableResultColumn;

        /// <summary>
        /// Valid only after ConfigureTopLeftResultTable has registered the table under this key.
        /// </summary>
        public LocalDataTable TopLeftResultTable
        {
            get { return (LocalDataTable) Values["TopLeftResult"]; }
        }

        public LocalDataTable TopRightResultTable
        {
            get { return (LocalDataTable) Values["TopRightResult"]; }
        }

        public LocalDataTable ActiveChannelResultTable
        {
            get { return (LocalDataTable) Values["ActiveChannelResult"]; }
        }

        public RhoCdpMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
                                       ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            ResultName = "CodeDomainPowerMetrics";

            // Same exact-type check as in the other view models, so a derived type's Initialize is
            // not run from this constructor.
            if (GetType() == typeof(RhoCdpMetricsViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            
            ConfigureTopLeftResultTable();
            ConfigureTopRightResultTable();
            ConfigureActiveChannelResultTable();
            
            // SetVisibility is the change action for the radio device dependency; despite its name
            // it rebuilds the summary row lists.
            AddValue(new DependencyValue(Data, "DeviceSelectionDependency", new object[] {DeviceSelection, }) {ChangedAction = SetVisibility});

            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.CdpMetrics);
            Name.GetFunction = SoftpanelResources.Methods.CdpMetrics;
        }

        private void SetVisibility()
        {
            // Each ResultItem holds a function that runs when its cell is read, so a row shows
            // current parameter values, not the values seen when the lists were rebuilt.
            var totalPowerRow = new ResultItem(SoftpanelResources.Methods.TotalPower,
                                           () => GetFormattedResult("Total Power Meas Offset"));

            var activeChannelRow = new ResultItem(SoftpanelResources.Methods.ActiveChannels,
                                       () => GetIntResult(Data.SafeGet<IIntParameter>("Number of Active Channels Meas Offset").Value));

            // The slot shown is the first slot number plus the measurement offset: first slot 2
            // with offset 3 shows 5.
            var firstSlotRow = new ResultItem(SoftpanelResources.Methods.SlotSharp,
                                              () => GetIntResult(Data.SafeGet<IIntParameter>("First Slot Number").Value
                                                                 + Data.SafeGet<IIntParameter>("Meas Offset").Value));

            var pschRow = new ResultItem(SoftpanelResources.Methods.Psch,
                           () => GetFormattedResult("Unnormalized PSCH"));

            var sschRow = new ResultItem(SoftpanelResources.Methods.Ssch,
                           () => GetFormattedResult("Unnormalized SSCH"));

            if (IsBase())
            {
                // Whole lists are replaced rather than edited; the row count functions read the
                // fields on every call, so they pick up the new lists.
                _leftResultMetrics = new List<ResultItem> { totalPowerRow, pschRow, activeChannelRow, };
                _rightResultMetrics = new List<ResultItem> { firstSlotRow, sschRow, };
            }
            else
            {
                _leftResultMetrics = new List<ResultItem> { totalPowerRow, activeChannelRow, };
                _rightResultMetrics = new List<ResultItem> { firstSlotRow, };
            }
        }

        private string GetFormattedResult(string key)
        {
            // Two decimals plus a dBm suffix: -12.3456 becomes "-12.35 dBm".
            return String.Format("{0:f2}", Data.SafeGet<IAmplitudeParameter>(key).Value) + " dBm";
        }

        private string GetIntResult(int num)
        {
            // For a mobile device synced on PRACH, the integer rows (active channels and slot
            // number) show "---" instead of a number; total power is still shown.
            if (!IsBase() && IsPrachPreamble())
            {
                return "---";
            }

            return num.ToString();
        }

        private bool IsPrachPreamble()
        {
            var syncType = (WcdmaEnums.DemodSyncTypeMs)Data.SafeGet<IEnumParameter>("Sync Type for MS").Value;
            return syncType == WcdmaEnums.DemodSyncTypeMs.Prach;
        }

        private IEnumParameter<RadioDevice> DeviceSelection
        {
            get { return Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device"); }
        }

        private bool IsBase()
        {
            return DeviceSelection.Value == RadioDevice.Base;
        }

        private void ConfigureTopLeftResultTable()
        {
            // The row count function reads _leftResultMetrics each time it runs, so the table
            // follows each list replacement made by SetVisibility.
            AddValue(new LocalDataTable("TopLeftResult") { RowCountFunction = () => _leftResultMetrics.Count });
            
            TopLeftResultTable.AddColumn(new TableResultColumn("LeftResultTableRowHeader")
            {
                GetFunction = i => _leftResultMetrics[i].TitleFunc()
            });

            TopLeftResultTable.AddColumn(new TableResultColumn("LeftResultTableColumn")
            {
                GetFunction = i => _leftResultMetrics[i].ResultFunc()
            });
        }

        private void ConfigureTopRightResultTable()
        {
            // Same pattern as the left table, over _rightResultMetrics.
            AddValue(new LocalDataTable("TopRightResult") { RowCountFunction = () => _rightResultMetrics.Count });

            TopRightResultTable.AddColumn(new TableResultColumn("RightResultTableRowHeader")
            {
                GetFunction = i => _rightResultMetrics[i].TitleFunc()
            });

            TopRightResultTable.AddColumn(new TableResultColumn("RightResultTableColumn")
            {
                GetFunction = i => _rightResultMetrics[i].ResultFunc()
            });
        }

        private void ConfigureActiveChannelResultTable()
        {
            // Row count is the vector length divided by five with integer division, so a partial
            // trailing group is ignored: 23 values give 4 rows.
            AddValue(new LocalDataTable("ActiveChannelResult") {
                UpdateResultSource = OnUpdateResultSource, 
                RowCountFunction = () => _ovsfResults.Length / 5});

            ActiveChannelResultTable.AddColumn(new TableResultColumn("Code")
            {
                LabelFunction = SoftpanelResources.Methods.Code,
                GetFunction = i => WcdmaCommonUtil.CreateCodeInfo(_ovsfResults, i*5)
            });

            _tableResultColumn = new TableResultColumn("IQ")
            {
                LabelFunction = SoftpanelResources.Methods.IQ,
                GetFunction = i => WcdmaCommonUtil.CreateIqPartInfo(_ovsfResults[i * 5 + 2])
            };
            ActiveChannelResultTable.AddColumn(_tableResultColumn);

            ActiveChannelResultTable.AddColumn(new TableResultColumn("Power")
            {
                LabelFunction = SoftpanelResources.Methods.PowerdB,
                GetFunction = i => string.Format("{0:f2}", _ovsfResults[(i * 5) + 3])
            });

            ActiveChannelResultTable.AddColumn(new TableResultColumn("CDE")
            {
                LabelFunction = SoftpanelResources.Methods.CdedB,
                GetFunction = i => string.Format("{0:f2}", _ovsfResults[(i * 5) + 4])
            });

            // Reads the RCDE vector at offset 3 of the row's group: row 1 reads _rcdeResults[8].
            ActiveChannelResultTable.AddColumn(new TableResultColumn("RCDE")
            {
                LabelFunction = SoftpanelResources.Methods.RcdedB,
                GetFunction = i => string.Format("{0:f2}", _rcdeResults[(i * 5) + 3])
            });
        }

        private void OnUpdateResultSource()
        {
            // The IQ column is shown only when the device is not the base device.
            _tableResultColumn.IsVisible = !IsBase();

            // Both vectors are copied before the table reads them; the column functions index only
            // these local arrays.
            WcdmaCommonUtil.CopyToArray(Data.SafeGet<SAListParameter<double>>("OVSF Results Vector").Value,ref _ovsfResults);
            WcdmaCommonUtil.CopyToArray(Data.SafeGet<SAListParameter<double>>("Active RCDE Channel List Trace Vector").Value,ref _rcdeResults);
        }
    }
}
