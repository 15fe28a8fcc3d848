/*
 * Builds the component-carrier configuration table for the measurement setup. The table is a fixed
 * eight-row local table: its first column labels each row, and its other four columns edit array
 * parameters from the measurement's Data by key name. The constructor runs AddConfigCc once, so
 * the table is registered with this view data as soon as the object exists.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation.CustomOfdm
{
    public class ComponentCarrierViewData : ViewData
    {
        public ComponentCarrierViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            AddConfigCc();
        }

        private void AddConfigCc()
        {
            // The row count is fixed at 8 whatever the lengths of the bound parameter arrays, so
            // rows are indices 0 through 7.
            var configCcTable = new LocalDataTableEx("ConfigCcTable")
            {
                RowCountFunction = () => 8
            };
            // One parsed frequency unit set is shared by both frequency columns below, the
            // bandwidth and the offset.
            var unitType = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);

            // The header text is the CC() resource followed by the row index, so row 3 shows that
            // text with 3 appended. No parameter sits behind this column.
            configCcTable.AddColumn(new TableResultColumn("RowHeader") { LabelFunction = () => "#", GetFunction = i => SoftpanelResources.Methods.CC() + i });

            configCcTable.AddColumn(
                new TableNumericViewParameterArrayColumn("CarrierBw", Data)
                    {
                        Units = unitType,
                        FormatString = "{0:A6}Hz",
                        LabelFunction = SoftpanelResources.Methods.SystemBW,
                        ParameterKeyName = "ComponentCarrierBWArray"
                    });

            configCcTable.AddColumn(
                new TableBooleanViewParameterArrayColumn("MeasureCc", Data)
                    {
                        LabelFunction = SoftpanelResources.Methods.MeasureCarrier,
                        ParameterKeyName = "MeasureCarrier"
                    });

            configCcTable.AddColumn(
                new TableNumericViewParameterArrayColumn("FreqOffset", Data)
                    {
                        Units = unitType,
                        FormatString = "{0:A6}Hz",
                        LabelFunction = SoftpanelResources.Methods.FrequencyOffset,
                        ParameterKeyName = "ComponentCarrierFreqOffsetArray"
                    });

            // This boolean column labels its false and true states Normal and Invert rather than
            // using the default labels.
            configCcTable.AddColumn(
                new TableBooleanViewParameterArrayColumn("Spectrum", Data)
                    {
                        LabelFunction = SoftpanelResources.Methods.Spectrum,
                        ParameterKeyName = "ComponentCarrierInvertSpectrumArray",
                        FalseLabelFunc = SoftpanelResources.Methods.Normal,
                        TrueLabelFunc = SoftpanelResources.Methods.Invert
                    });

            // The table is registered only after all five columns have been added to it.
            AddValue(configCcTable);
        }


    }
}
