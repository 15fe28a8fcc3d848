/*
 * Builds the Carrier tab of the ACP configuration dialog. It holds two editable carrier tables,
 * one built from the Bts key names and one from the Ms key names, each with columns for index,
 * coupling, power present, spacing, noise bandwidth, method and filter alpha. Each table's row
 * count comes from the AcpNumberOfCarriers array entry chosen by the RadioDeviceIndex parameter.
 * Both tables share one change notifier, which is reset when that index or the carrier count
 * changes. The selected row is shown on the trace result as a highlighted bar. Initialize must
 * assign the radio-device parameter and the notifier before the tables are built, because table
 * setup reads both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Keysight.XFramework;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.Acpr;
using Agilent.SA.Types;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Acp
{
    /// <summary>
    /// Each of these seven keys names exactly one column added in CreateDataTable.
    /// </summary>
    public static class AcpCarrierTableColumnKeys
    {
        public static string Index = "Index";
        public static string Coupling = "Coupling";
        public static string PowerPresent = "PowerPresent";
        public static string Spacing = "Spacing";
        public static string MeasurementNoiseBandwidth = "MeasurementNoiseBandwidth";
        public static string Method = "Method";
        public static string FilterAlpha = "FilterAlpha";
    }

    [View(typeof(AcpCarrierTabView))]
    internal class AcpCarrierTabViewModel : AcpConfigurationTabViewModelBase
    {
        /// <summary>
        /// Used only in the coupling column heading, where 1 renders as "#1".
        /// </summary>
        private const int TargetCarrierIndex = 1;

        private IIntParameter _radioDeviceIndex;
        private TableCollectionChangedNotifier _notifier;

        /// <summary>
        /// Order matters here: _radioDeviceIndex and _notifier are assigned before CreateDataTable
        /// runs. Each table takes _notifier as its change notifier when it is constructed, and its
        /// row-count lambda reads _radioDeviceIndex.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            _radioDeviceIndex = Data.SafeGet<IIntParameter>("RadioDeviceIndex");
            _notifier = new TableCollectionChangedNotifier();

            AddNumOfCarrsParameters();

            AddLocalDataTable(RadioDeviceBtsIndex, CreateDataTable("AcpCarrierDataBts", AcpKeyNames.NamesForBts));
            AddLocalDataTable(RadioDeviceMsIndex, CreateDataTable("AcpCarrierDataMs", AcpKeyNames.NamesForMs));

            // Refreshes the table metadata when either the BS or the MS carrier method array
            // changes, since each row's filter alpha visibility depends on that row's method
            // value.
            AddValue(new DependencyValue(Data, "Dependency", Data["AcpCarrierMethodArray_BS"], Data["AcpCarrierMethodArray_MS"])
            {
                ChangedAction = () => DataTableRoot.Value.RefreshMetadata()
            });
            // Switching radio device resets the notifier shared by both tables, because their row
            // counts are read through that index.
            AddValue(new DependencyValue(Data, "RadioDeviceDependency", _radioDeviceIndex)
            {
                ChangedAction = () => _notifier.Reset()
            });
            // Changes to this local selection value go to SelectedRowChanged with null arguments,
            // which the override ignores.
            LocalIntValue selectedIndexVal = new LocalIntValue("SelectedIndex");

            selectedIndexVal.OnChange = (int value) => SelectedRowChanged(null, null);
            AddValue(selectedIndexVal);

            Name.GetFunction = SoftpanelResources.Methods.Carrier;
        }

        public DependencyValue Dependency => (DependencyValue)Values["Dependency"];
        public DependencyValue RadioDeviceDependency => (DependencyValue)Values["RadioDeviceDependency"];
        public LocalIntValue SelectedIndex => (LocalIntValue)Values["SelectedIndex"];

        /// <summary>
        /// Builds one carrier table for the given key set. For example, with RadioDeviceIndex at 1
        /// and AcpNumberOfCarriers[1] at 3, RowCountFunction returns 3 rows.
        /// </summary>
        private LocalDataTable CreateDataTable(string tableName, AcpKeyNames keys)
        {
            var numberOfCarriersArray = Data.SafeGet<IIntParameterArray>("AcpNumberOfCarriers");
            var table = new LocalDataTable(tableName)
            {
                RowCountFunction = () => numberOfCarriersArray[_radioDeviceIndex.Value].Value,
                UpdateResultSource = () => { },
                ModelCollectionChangedNotifier = _notifier
            };

            Units freqUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            Units noUnits = Units.NoUnits;

            AddIndexParameters(table);
            AddCouplingParameters(table, keys.CarrierCoupling);
            AddPowerPresentParameters(table, keys.CarrierPowerPresent);
            AddSpacingParameters(table, keys.CarrierSpacing, freqUnits);
            AddMeasNoiseBwParameters(table, keys.CarrierNoiseBw, freqUnits);
            AddMethodParameters(table, keys.CarrierMethod);
            AddFilterAlphaParameters(table, keys, noUnits);

            // Table selection changes also call SelectedRowChanged, which reads SelectedIndex
            // rather than the table's own selected row.
            table.SelectedRowIndexValue.Changed += SelectedRowChanged;
            return table;
        }

        /// <summary>
        /// Re-applies the bar highlight every time the tab is activated.
        /// </summary>
        protected override void Activated(object view)
        {
            base.Activated(view);
            SelectedRowChanged(null, null);
        }

        /// <summary>
        /// Maps the selected carrier row to a single trace bar by adding 6: row 0 selects bar 6 and
        /// row 2 selects bar 8.
        /// </summary>
        protected override void SelectedRowChanged(object sender, PropertyChangedEventArgs e)
        {
            int index = SelectedIndex.Value;
            int traceResultIndex = index + 6;

            TraceResult.SelectedBar = new int[] { traceResultIndex };
        }

        public AcpCarrierTabViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when this exact type is constructed; derived types skip
            // it. The cast that follows reads the SelectedIndex value, which Initialize adds.
            if (GetType() == typeof(AcpCarrierTabViewModel))
            {
                Initialize();
            }

            // Hands the tab's selection value to the trace result and flags the selection as a
            // carrier selection.
            TraceResult.SetSelectedIndex((LocalIntValue)Values["SelectedIndex"]);
            TraceResult.IsSelectedIndexForCarrier(true);
        }

        private void AddFilterAlphaParameters(LocalDataTable table, AcpKeyNames keys, Units noUnits)
        {
            // Filter alpha is visible in a row only when that row's method is RrcWeighted. For
            // IntegrationBW or any other value the cell collapses, and the not-available-for-IBW
            // message is supplied.
            table.AddColumn(new TableNumericViewParameterArrayColumn(AcpCarrierTableColumnKeys.FilterAlpha, Data)
            {
                Units = noUnits,
                LabelFunction = SoftpanelResources.Methods.FilterAlpha,
                ParameterKeyName = keys.CarrierFilterAlpha,
                CellVisibilityFunction = (i) =>
                {
                    // Row i's method is read from the method array named in the same key set, so
                    // the Bts table checks its own methods and the Ms table checks its own.
                    CarrierMethod method = (CarrierMethod)Data.SafeGet<IParameterArray>(keys.CarrierMethod)[i].Value;
                    return method == CarrierMethod.RrcWeighted ? VisibilityType.Visible : VisibilityType.Collapsed;
                },
                CellDisabledMessageFunction = (i) => SoftpanelResources.Methods.FilterAlphaNotAvailWhenMethodIsIbw()
            });
        }

        private void AddMethodParameters(LocalDataTable table, string key)
        {
            // Only two method values get labels: RrcWeighted and IntegrationBW.
            table.AddColumn(new TableEnumViewParameterArrayColumn(AcpCarrierTableColumnKeys.Method, Data)
            {
                LabelFunction = SoftpanelResources.Methods.Method,
                ParameterKeyName = key,
                EnumLabels = new Dictionary<object, LabelProvider>()
                {
                    { CarrierMethod.RrcWeighted, new LabelProvider { LabelFunc = SoftpanelResources.Methods.RrcWeightedTitle } },
                    { CarrierMethod.IntegrationBW, new LabelProvider { LabelFunc = SoftpanelResources.Methods.IntegrationBW } }
                }
            });
        }

        private void AddMeasNoiseBwParameters(LocalDataTable table, string key, Units freqUnits)
        {
            // Both frequency columns use the frequency units built in CreateDataTable and the same
            // Hz format string.
            table.AddColumn(new TableNumericViewParameterArrayColumn(AcpCarrierTableColumnKeys.MeasurementNoiseBandwidth, Data)
            {
                Units = freqUnits,
                FormatString = "{0:A6}Hz",
                LabelFunction = SoftpanelResources.Methods.MeasurementNoiseBandwidth,
                ParameterKeyName = key
            });
        }

        private void AddSpacingParameters(LocalDataTable table, string key, Units freqUnits)
        {
            table.AddColumn(new TableNumericViewParameterArrayColumn(AcpCarrierTableColumnKeys.Spacing, Data)
            {
                Units = freqUnits,
                FormatString = "{0:A6}Hz",
                LabelFunction = SoftpanelResources.Methods.CarrierSpacing,
                ParameterKeyName = key
            });
        }

        private void AddPowerPresentParameters(LocalDataTable table, string key)
        {
            table.AddColumn(new TableEnumViewParameterArrayColumn(AcpCarrierTableColumnKeys.PowerPresent, Data)
            {
                LabelFunction = SoftpanelResources.Methods.CarrierPwrPresent,
                EnumType = typeof(YesNoType),
                ParameterKeyName = key,
                EnumLabels = new Dictionary<object, LabelProvider>()
                {
                    { YesNoType.No, new LabelProvider { LabelFunc = SoftpanelResources.Methods.No } },
                    { YesNoType.Yes, new LabelProvider { LabelFunc = SoftpanelResources.Methods.Yes } }
                }
            });
        }

        private void AddCouplingParameters(LocalDataTable table, string key)
        {
            // The heading is built when it is displayed, by passing "#1" as argument 0 of the
            // CoupleTo resource format.
            table.AddColumn(new TableOnOffViewParameterArrayColumn(AcpCarrierTableColumnKeys.Coupling, Data)
            {
                LabelFunction = () =>
                {
                    string carrierNumber = "#" + TargetCarrierIndex;
                    return string.Format(SoftpanelResources.Methods.CoupleTo(), carrierNumber);
                },
                ParameterKeyName = key
            });
        }

        private void AddIndexParameters(LocalDataTable table)
        {
            // Read-only 1-based row number: row 0 shows 1, row 4 shows 5.
            table.AddColumn(new TableResultColumn(AcpCarrierTableColumnKeys.Index)
            {
                GetFunction = i => i + 1
            });
        }

        /// <summary>
        /// Adds the carrier count as an editable value under the same AcpNumberOfCarriers key that
        /// the table row counts read. Editing it resets the shared notifier.
        /// </summary>
        private void AddNumOfCarrsParameters()
        {
            const string key = "AcpNumberOfCarriers";
            var param = new NumericParamValue(Data, key, IndexParameter, null, true)
            {
                LabelFunc = SoftpanelResources.Methods.NumberOfCarriers,
                Units = Units.NoUnits,
                OnChange = () => _notifier.Reset()
            };
            AddValue(key, param);
        }
    }
}
