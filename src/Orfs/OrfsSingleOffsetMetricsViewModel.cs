/*
 * Shows the ORFS result metrics for a single offset frequency: a top-right parameter table, a
 * one-row offset-frequency table and a results table. The results table has one row, or two when
 * the meas type is modulation-and-switching. Row 0 shows modulation or switching results according
 * to the meas type, and row 1 always shows switching. Each cell fetches its parameter array from
 * Data on demand and selects fixed indices for RBW, power, delta from reference and pass/fail.
 * Tables are registered in Values under keys that the public properties look up again, so those
 * keys must stay in step.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Utils;
using Agilent.SA.Types;
using Xsa.Presentation.Common;
using System.Windows.Media;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Orfs
{
    /// <summary>
    /// Class for Modulation And Switching - Offset Frequency Metrics View Model
    /// </summary>
    [View(typeof(OrfsSingleOffsetMetricsView))]
    public class OrfsSingleOffsetMetricsViewModel : OrfsMetricsViewModelBase
    {
        private const string FormatStringForRelAmp = "{0:F2} dB";
        /// <summary>
        /// These constants hide the base class constants only for calls made in this class; base
        /// helpers that use their own private formats are unaffected.
        /// </summary>
        private const string FormatStringForMHz = "{0:F4} {1}";
        private const string FormatStringForKHz = "{0:F1} {1}";

        /// <summary>
        /// Each property casts the entry added under its key in Initialize, so it can be used only
        /// after that entry exists.
        /// </summary>
        public LocalDataTable TopRightParamTable
        {
            get { return ((LocalDataTable) Values["TopRightParam"]); }
        }

        public LocalDataTable OffsetFreqParamTable
        {
            get { return ((LocalDataTable)Values["OffsetFreqParam"]); }
        }

        public LocalDataTable SingleOffsetResultsTable
        {
            get { return ((LocalDataTable) Values["SingleOffsetResults"]); }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public OrfsSingleOffsetMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext) :
            base(viewData, parent, locator, serviceContext)
        {
            ResultName = "ResultMetrics";
            // Further-derived types skip this call and are expected to run their own
            // initialization, keeping the sequence to a single pass.
            if (GetType() == typeof(OrfsSingleOffsetMetricsViewModel))
            {
                Initialize();
            }
        }

        protected override void SetMeasTypeDependentKeys()
        {
        }

        private void Initialize()
        {
            // Because the base class Initialize is private, this resolves to
            // ResultViewModelEx.Initialize.
            base.Initialize();

            // Adding Values
            ValueUtils.AddValuesByName(this, ((MeasurementViewData) ViewData).MeasSetup, null, null);

            // Name
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.SingleOffsetMetrics);
            Name.GetFunction = SoftpanelResources.Methods.SingleOffsetMetrics;

            SetMeasTypeDependentKeys();
            
            // Tables
            AddTopRightParamTable();
            AddRefCarrPowerResultTable();
            AddSingleOffsetResultsTable("SingleOffsetResults");

            AddMeasTypeDependency();
        }

        private void AddRefCarrPowerResultTable()
        {
            // The table must be added to Values before the AddColumn calls, because
            // OffsetFreqParamTable looks it up there by key.
            AddValue(new LocalDataTable("OffsetFreqParam") { RowCountFunction = () => 1 });
            OffsetFreqParamTable.AddColumn(new TableResultColumn("OffsetFreqParamTableHeader") { GetFunction = i => SoftpanelResources.OffsetFrequency });
            OffsetFreqParamTable.AddColumn(new TableResultColumn("OffsetFreqParamTableColumn") { GetFunction = i => GetOffsetFrequency(i) });
        }

        private string GetOffsetFrequency(int rowIndex)
        {
            IFrequencyParameter offsetFreqParam = Data.SafeGet<IFrequencyParameter>("SingleOffsetFreq");
            // The kHz constant fills the MHz slot, so offsets of 1 MHz or more print with one
            // decimal, such as "1.2 MHz", while smaller ones use the base class width-3 format,
            // such as "400 kHz". The row index is ignored because the table has one row.
            return GetStringFromFrequency(offsetFreqParam.Value, FormatStringForKHz);
        }

        private void AddSingleOffsetResultsTable(string dataTableKey)
        {
            // The row count is evaluated on each read, so the table grows to two rows or shrinks
            // to one as the meas type changes.
            LocalDataTable metricsTable = new LocalDataTableEx(dataTableKey)
            {
                RowCountFunction = () => IsModulationAndSwitching()? 2 : 1
            };

            metricsTable.AddBand(new TableBand("MeasTypeBand") { LabelFunction = SoftpanelResources.Methods.MeasType });
            metricsTable.AddColumn(new TableResultColumn("MeasTypeParam") { GetFunction = i => GetMeasType(i)});

            metricsTable.AddBand(new TableBand("RbwBand") { LabelFunction = SoftpanelResources.Methods.RBW });
            metricsTable.AddColumn(new TableResultColumn("RbwResult") { GetFunction = i => GetRbw(i) });

            metricsTable.AddBand(new TableBand("PowerBand") { LabelFunction = SoftpanelResources.Methods.Power });
            metricsTable.AddColumn(new TableResultColumn("PowerResult") { GetFunction = i => GetPower(i) });
            // Pass/fail sits in the Power band beside the power value, and its style comes from
            // GetPassFailColor for the same row.
            metricsTable.AddColumn(new TableResultColumn("PassFailResult") { GetFunction = i => GetPassFail(i), StyleFunc = i => GetPassFailColor(i)});

            metricsTable.AddBand(new TableBand("DeltaFromRefBand") { LabelFunction = SoftpanelResources.Methods.DeltaFromReference });
            metricsTable.AddColumn(new TableResultColumn("DeltaFromRefResult") { GetFunction = i => GetDeltaFromReference(i) });

            AddValue(metricsTable);
        }

        private string GetMeasType(int rowIndex)
        {
            // Each cell getter guards rows other than 0 and 1 in the same way and returns an empty
            // string.
            if (rowIndex != 0 && rowIndex != 1)
            {
                return "";
            }
            // Row 1 is always switching; row 0 is switching only when the meas type is switching,
            // otherwise modulation.
            if ((rowIndex == 1) || (rowIndex == 0 && IsSwitchingMeasType()))
            {
                return SoftpanelResources.Switching;
            }
            return SoftpanelResources.Modulation;
        }

        private string GetRbw(int rowIndex)
        {
            if (rowIndex != 0 && rowIndex != 1)
            {
                return "";
            }
            IFrequencyParameterArray mboRbw = Data.SafeGet<IFrequencyParameterArray>("ModOffsetRbw");
            IFrequencyParameterArray tboRbw = Data.SafeGet<IFrequencyParameterArray>("TransOffsetRbw");
            if ((rowIndex == 1) || (rowIndex == 0 && IsSwitchingMeasType()))
            {
                // Both RBW arrays are read at index 1, whichever row is shown.
                return GetStringFromFrequency(tboRbw[1].Value, FormatStringForKHz);
            }

            return GetStringFromFrequency(mboRbw[1].Value, FormatStringForKHz);
        }

        private string GetPower(int rowIndex)
        {
            if (rowIndex != 0 && rowIndex != 1)
            {
                return "";
            }
            IDoubleParameterArray singleOffsetResults = Data.SafeGet<IDoubleParameterArray>("SingleOffsetResults");
            if ((rowIndex == 1) || (rowIndex == 0 && IsSwitchingMeasType()))
            {
                // Switching rows read power from index 3 and delta from index 2; modulation rows
                // read power from index 1 and delta from index 0.
                return GetStringFromAmplitude(singleOffsetResults[3].Value);
            }
            return GetStringFromAmplitude(singleOffsetResults[1].Value);
        }

        private string GetPassFail(int rowIndex)
        {
            if (rowIndex != 0 && rowIndex != 1)
            {
                return "";
            }
            IBooleanParameterArray passFailStatusMod = Data.SafeGet<IBooleanParameterArray>("PassFailStatusMode");
            IBooleanParameterArray passFailStatusTrans = Data.SafeGet<IBooleanParameterArray>("PassFailStatusTrans");


            if ((rowIndex == 1) || (rowIndex == 0 && IsSwitchingMeasType()))
            {
                // A true status means pass and shows nothing; false shows "F".
                return (passFailStatusTrans[0].Value ? "" : "F");
            }
            return (passFailStatusMod[0].Value ? "" : "F");
        }

        private object GetPassFailColor(int rowIndex)
        {
            if (rowIndex != 0 && rowIndex != 1)
            {
                return "";
            }
            IBooleanParameterArray passFailStatusMod = Data.SafeGet<IBooleanParameterArray>("PassFailStatusMode");
            IBooleanParameterArray passFailStatusTrans = Data.SafeGet<IBooleanParameterArray>("PassFailStatusTrans");

            if ((rowIndex == 1) || (rowIndex == 0 && IsSwitchingMeasType()))
            {
                // A passing cell gets no brush (null), and a failing one is shown in red.
                return passFailStatusTrans[0].Value ? null : Brushes.Red;
            }
            return passFailStatusMod[0].Value ? null : Brushes.Red;
        }

        private string GetDeltaFromReference(int rowIndex)
        {
            if (rowIndex != 0 && rowIndex != 1)
            {
                return "";
            }
            IDoubleParameterArray singleOffsetResults = Data.SafeGet<IDoubleParameterArray>("SingleOffsetResults");
            if ((rowIndex == 1) || (rowIndex == 0 && IsSwitchingMeasType()))
            {
                // Deltas use the dB format and the same ±999 validity band as absolute powers, so
                // an out-of-band delta shows "---".
                return GetStringFromAmplitude(singleOffsetResults[2].Value, FormatStringForRelAmp);
            }
            return GetStringFromAmplitude(singleOffsetResults[0].Value, FormatStringForRelAmp);
        }
    }
}
