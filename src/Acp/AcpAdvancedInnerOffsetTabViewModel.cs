/*
 * Builds the advanced tab for inner ACP offsets, with one data table per radio device index (base
 * station and mobile station) keyed by the inner offset parameter names. Each table also gets
 * power reference type columns. The constructor runs Initialize only when the object is exactly
 * this type. It then adds the named view values and shares the SelectedIndex value between the
 * row-changed handler and the trace result. In Initialize, a dependency value refreshes the
 * current table's metadata when the measurement method, any watched filter setting or the radio
 * device changes.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Acp
{
    using System.Collections.Generic;

    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Measurements.Acpr;

    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    [View(typeof (AcpAdvancedOffsetTabView))]
    public class AcpAdvancedInnerOffsetTabViewModel : AcpAdvancedOffsetTabViewModelBase
    {
        public AcpAdvancedInnerOffsetTabViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact-type check keeps this constructor from running Initialize for a derived
            // type.
            if (GetType() == typeof (AcpAdvancedInnerOffsetTabViewModel))
            {
                Initialize();
            }

            // The next lines cast Values["SelectedIndex"] to LocalIntValue, so that entry must
            // exist after this call or Initialize, or the lookup or cast fails.
            ValueUtils.AddValuesByName(this, viewData, null, null);

            ((LocalIntValue)Values[@"SelectedIndex"]).Changed += SelectedRowChanged;

            // The same LocalIntValue object raises SelectedRowChanged and is handed to
            // TraceResult, so the table and the trace follow one selected index.
            TraceResult.SetSelectedIndex((LocalIntValue)Values[@"SelectedIndex"]);
            TraceResult.IsSelectedIndexForOffset(true);
        }

        protected void Initialize()
        {
            base.Initialize();

            // Both tables use the inner offset key sets, so CreateDataTable binds their columns,
            // including the power reference ones, to inner offset parameters for the matching
            // device.
            AddLocalDataTable(RadioDeviceBtsIndex, CreateDataTable(@"AcpAdvancedOffsetDataBts", AcpKeyNames.NamesForBtsInnerOffset));
            AddLocalDataTable(RadioDeviceMsIndex, CreateDataTable(@"AcpAdvancedOffsetDataMs", AcpKeyNames.NamesForMsInnerOffset));

            // The watched parameters come from the inner offset base and mobile station names;
            // changes to the power reference type do not refresh metadata.
            AddValue(new DependencyValue(
                    Data, 
                    @"InnerMeasMethodDependency",
                    Data[@"AcpMeasurementMethod"],
                    Data[AcpKeyNames.NamesForBtsInnerOffset.OffsetRbwState],
                    Data[AcpKeyNames.NamesForBtsInnerOffset.OffsetVbwState],
                    Data[AcpKeyNames.NamesForBtsInnerOffset.OffsetFilterType],
                    Data[AcpKeyNames.NamesForMsInnerOffset.OffsetRbwState],
                    Data[AcpKeyNames.NamesForMsInnerOffset.OffsetVbwState],
                    Data[AcpKeyNames.NamesForMsInnerOffset.OffsetFilterType],
                    Data[@"Radio Device"])
                    {
                        ChangedAction = () => { GetCurrentDataTable().RefreshMetadata(); }
                    });

            // The tab caption comes from a function, so it is looked up from the resources each
            // time it is read.
            Name.GetFunction = () => SoftpanelResources.Advanced;
        }

        /// <summary>
        /// Adds three bands after the base bands, labelled power reference type, auto and value,
        /// above the columns appended in CreateDataTable.
        /// </summary>
        protected override void AddColumnHeader(LocalDataTable table)
        {
            base.AddColumnHeader(table);

            table.AddBand(new TableBand(@"InnerOffsetPowerRefType") { LabelFunction = SoftpanelResources.Methods.PowerRefType });
            table.AddBand(new TableBand(@"InnerOffsetPowerRefTypeState") { LabelFunction = SoftpanelResources.Methods.Auto });
            table.AddBand(new TableBand(@"InnerOffsetPowerRefTypeBand") { LabelFunction = SoftpanelResources.Methods.Value });
        }

        /// <summary>
        /// Appends two columns to the base table: an enum column with labels for Normal and
        /// Cumulative bound to keys.OffsetPowerRefType, and an on/off column bound to
        /// keys.OffsetPowerRefTypeState. Because the keys come from the caller, the base station
        /// table binds to base station names and the mobile table to mobile names.
        /// </summary>
        protected override LocalDataTable CreateDataTable(string tableName, AcpKeyNames keys)
        {
            var table = base.CreateDataTable(tableName, keys);

            table.AddColumn(new TableEnumViewParameterArrayColumn(AcpAdvancedOffsetTableColumnKeys.InnerPowerRefType, Data)
            {
                LabelFunction = SoftpanelResources.Methods.PowerRefType,
                ParameterKeyName = keys.OffsetPowerRefType,
                EnumLabels = new Dictionary<object, LabelProvider>
                    {
                        { OffsetPowerRefType.Normal, new LabelProvider { LabelFunc = SoftpanelResources.Methods.Normal } }, 
                        {
                            OffsetPowerRefType.Cumulative,
                            new LabelProvider { LabelFunc = SoftpanelResources.Methods.Cumulative }
                        }
                    }
            });
            table.AddColumn(new TableOnOffViewParameterArrayColumn(AcpAdvancedOffsetTableColumnKeys.InnerPowerRefTypeAuto, Data)
            {
                LabelFunction = SoftpanelResources.Methods.Auto,
                ParameterKeyName = keys.OffsetPowerRefTypeState
            });

            return table;
        }

        /// <summary>
        /// The lookup works only after Initialize has added this value; otherwise it fails.
        /// </summary>
        public DependencyValue InnerMeasMethodDependency => (DependencyValue)Values[@"InnerMeasMethodDependency"];
    }
}
