/*
 * Builds the swept-metrics result view for ORFS out of local data tables whose cells are computed
 * on demand: each column's lambda reads a named parameter from Data whenever the view asks for it,
 * so nothing is cached here. The constructor runs Initialize only when the runtime type is exactly
 * this class, which leaves derived types to run their own setup. Initialize picks the
 * measurement-type-dependent key before adding tables, because the reference power cell reads that
 * key. The pass/fail text and its colour both come from the same WorstPowerRelativeToLimit value.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common;
using Keysight.SA.Data;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Orfs
{

    [View(typeof(OrfsSweptMetricsView))]
    public class OrfsSweptMetricsViewModel : OrfsMetricsViewModelBase
    {
        /// <summary>
        /// Used for both relative results (delta from limit and delta from reference), giving two
        /// decimals, e.g. -3.456 shows as "-3.46 dB".
        /// </summary>
        private const string FormatStringForRelAmp = "{0:F2} dB";
        /// <summary>
        /// Value and unit placeholders; this MHz form keeps four decimals and is always passed to
        /// GetStringFromFrequency together with the one-decimal kHz form below.
        /// </summary>
        private const string FormatStringForMHz = "{0:F4} {1}";
        private const string FormatStringForKHz = "{0:F1} {1}";

        /// <summary>
        /// Null until SetSweptParamKeys runs; holds TransRefPowerAuto for switching measurements
        /// and ModRefPowerAuto otherwise.
        /// </summary>
        private string _refPowerAutoKey;        

        /// <summary>
        /// These casts only succeed after the matching table has been added with AddValue under the
        /// same key.
        /// </summary>
        public LocalDataTable TopRightParamTable => (LocalDataTable)Values["TopRightParam"];

        public LocalDataTable RefCarrPowerResultTable => (LocalDataTable)Values["RefCarrPowerResult"];

        public LocalDataTable SweptResultsTable => (LocalDataTable)Values["SweptResults"];

        public OrfsSweptMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // Set before Initialize so the base setup sees the result name.
            ResultName = "ResultMetrics";

            // Derived types skip this so their own setup is not run twice or before their fields
            // exist.
            if (GetType() == typeof(OrfsSweptMetricsViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Overrides the base hook so the auto reference power key follows the current measurement
        /// type.
        /// </summary>
        protected override void SetMeasTypeDependentKeys()
        {
            SetSweptParamKeys();
        }

        private void Initialize()
        {
            base.Initialize();

            // Registers the measurement setup's values by name on this view model before any table
            // lambda can read them.
            ValueUtils.AddValuesByName(this, ((MeasurementViewData)ViewData).MeasSetup);

            WindowTitle.LabelFunc = () => GetWindowTitle(() => SoftpanelResources.SweptMetrics);
            Name.GetFunction = () => SoftpanelResources.SweptMetrics;
            // Must run before the first cell is read, since GetRefCarrPowerString looks up Data
            // with _refPowerAutoKey.
            SetMeasTypeDependentKeys();
            AddTopRightParamTable();
            AddMeasTypeLabel();
            AddRefCarrPowerResultTable();
            AddSweptResultsTable("SweptResults");

            AddMeasTypeDependency();
        }

        private void SetSweptParamKeys()
        {
            _refPowerAutoKey = IsSwitchingMeasType() ? "TransRefPowerAuto" : "ModRefPowerAuto";
        }

        private void AddRefCarrPowerResultTable()
        {
            // A single row; the header and value sit side by side as two columns.
            AddValue(new LocalDataTable("RefCarrPowerResult")
            {
                RowCountFunction = () => 1
            });

            RefCarrPowerResultTable.AddColumn(new TableResultColumn("RefCarrPowerResultTableHeader")
            {
                GetFunction = i => SoftpanelResources.ReferencePower
            });

            RefCarrPowerResultTable.AddColumn(new TableResultColumn("RefCarrPowerResultTableColumn")
            {
                GetFunction = i => GetRefCarrPowerString(i)
            });
        }

        private string GetRefCarrPowerString(int rowIndex)
        {
            // Looked up before the row check, so the parameter is fetched even for rows that
            // return an empty string.
            var refPwrAuto = Data.SafeGet<IBooleanParameter>(_refPowerAutoKey);
            var refPwrAutoVal = refPwrAuto.Value;
            if (rowIndex != 0)
            {
                return "";
            }

            var btsClassSetting = Data.SafeGet<IEnumParameter>("BtsClass");
            // Large BTS class always uses SweptReferencePower, with a fixed bandwidth: 300e3 for
            // switching, 30e3 otherwise, e.g. large class in modulation gives power with 30e3.
            if ((GsmBtsClass) btsClassSetting.Value == GsmBtsClass.Large)
            {
                var refCarrPwrParam = Data.SafeGet<IAmplitudeParameter>("SweptReferencePower");
                var refCarrPwrVal = refCarrPwrParam.Value;
                var carrRbw = IsSwitchingMeasType() ? 300e3 : 30e3;
                return GetRefCarrPowerString(refCarrPwrVal, carrRbw);
            }
        
            else if (IsSwitchingMeasType())
            {
                // Non-large switching uses the same source and the fixed 300e3 bandwidth, ignoring
                // the auto flag.
                var carrRbw = 300e3;
                var refCarrPwrParam = Data.SafeGet<IAmplitudeParameter>("SweptReferencePower");
                var refCarrPwrVal = refCarrPwrParam.Value;
                return GetRefCarrPowerString(refCarrPwrVal, carrRbw);
            }
            else
            {
                // Only the modulation case for non-large classes depends on the auto flag: auto
                // takes both power and bandwidth from the worst-case carrier parameters.
                if (refPwrAutoVal)
                {
                    var carrRbwParam = Data.SafeGet<IFrequencyParameter>("CarrRbwForWorst");
                    var carrRbw = carrRbwParam.Value;
                    var refCarrPwrValueParam = Data.SafeGet<IAmplitudeParameter>("CarrPwrForWorst");
                    var refCarrPwrVal = refCarrPwrValueParam.Value;
                    return GetRefCarrPowerString(refCarrPwrVal, carrRbw);
                }
                else
                {
                    // Manual reference power still shows CarrPwrForWorst but passes NaN as the
                    // bandwidth instead of reading CarrRbwForWorst.
                    var refCarrPwrValueParam = Data.SafeGet<IAmplitudeParameter>("CarrPwrForWorst");
                    var refCarrPwrVal = refCarrPwrValueParam.Value;
                    return GetRefCarrPowerString(refCarrPwrVal, double.NaN);
                }
            }
        }

        private void AddSweptResultsTable(string dataTableKey)
        {
            // One row only; every column getter ignores the row index.
            LocalDataTable sweptResultsDataTable = new LocalDataTableEx(dataTableKey)
            {
                RowCountFunction = () => 1
            };

            // Each band is added immediately before the column or columns it labels.
            TableBand worstFreq = new TableBand("WorstFrequencyBand");
            {
                worstFreq.LabelFunction = () => SoftpanelResources.WorstFrequency;
            }
            sweptResultsDataTable.AddBand(worstFreq);

            sweptResultsDataTable.AddColumn(new TableResultColumn("WorstFrequencyResult")
            {
                GetFunction = i => GetWorstFrequency(),
            });

            TableBand offFreq = new TableBand("OffsetFrequencyBand");
            {
                offFreq.LabelFunction = () => SoftpanelResources.OffsetFrequency;
            }
            sweptResultsDataTable.AddBand(offFreq);

            sweptResultsDataTable.AddColumn(new TableResultColumn("OffsetFrequencyResult")
            {
                GetFunction = i => GetOffsetFrequency(),
            });

            TableBand power = new TableBand("PowerBand");
            {
                power.LabelFunction = () => SoftpanelResources.Power;
            }
            sweptResultsDataTable.AddBand(power);

            sweptResultsDataTable.AddColumn(new TableResultColumn("PowerResult")
            {
                GetFunction = i => GetWorstPower(),
            });

            TableBand deltaFromLimitBand = new TableBand("DeltaFromLimitBand");
            {
                deltaFromLimitBand.LabelFunction = () => SoftpanelResources.DeltaFromLimit;
            }
            sweptResultsDataTable.AddBand(deltaFromLimitBand);

            sweptResultsDataTable.AddColumn(new TableResultColumn("DeltaFromLimitResult")
            {
                GetFunction = i => GetDeltaFromLimit(),
            });

            // Added with no band of its own, straight after the delta-from-limit column.
            sweptResultsDataTable.AddColumn(new TableResultColumn("PassFailResult")
            {
                GetFunction = i => GetPassFail(),
                StyleFunc = i => GetPassFailColor()
            });

            TableBand deltaFromRefBand = new TableBand("DeltaFromRefBand");
            {
                deltaFromRefBand.LabelFunction = () =>
                    SoftpanelResources.DeltaFromReference;
            }
            sweptResultsDataTable.AddBand(deltaFromRefBand);

            sweptResultsDataTable.AddColumn(new TableResultColumn("DeltaFromRefResult")
            {
                GetFunction = i => GetDeltaFromReference(),
            });

            // Registered last, after all bands and columns exist, so SweptResultsTable resolves to
            // the finished table.
            AddValue(sweptResultsDataTable);
        }

        private string GetWorstFrequency()
        {
            var worstFrequency = Data.SafeGet<IFrequencyParameter>("WorstFrequency");
            var worstFreqVal = worstFrequency.Value;
            // Worst frequency and offset frequency share the same MHz and kHz format pair.
            return GetStringFromFrequency(worstFreqVal,
                FormatStringForMHz, FormatStringForKHz);
        }

        private string GetOffsetFrequency()
        {
            var worstOffsetFrequency = Data.SafeGet<IFrequencyParameter>("WorstOffsetFrequency");
            var worstOffsetFreqVal = worstOffsetFrequency.Value;
            return GetStringFromFrequency(worstOffsetFreqVal,
                FormatStringForMHz, FormatStringForKHz);
        }

        private string GetWorstPower()
        {
            var worstPower = Data.SafeGet<IAmplitudeParameter>("WorstPower");
            var worstPowerVal = worstPower.Value;
            // Absolute power, so the unit is dBm rather than the relative dB format.
            return GetStringFromAmplitude(worstPowerVal, "{0:F2} dBm");
        }

        private string GetDeltaFromLimit()
        {
            var deltaFromLimit = Data.SafeGet<IRelativeAmplitudeParameter>("WorstPowerRelativeToLimit");
            var deltaFromLimitVal = deltaFromLimit.Value;
            // Positive values mean the worst power is above the limit, which drives the pass/fail
            // column.
            return GetStringFromAmplitude(deltaFromLimitVal, FormatStringForRelAmp);
        }

        private string GetPassFail()
        {
            var deltaFromRefParam = Data.SafeGet<IRelativeAmplitudeParameter>("WorstPowerRelativeToLimit");
            // Only a strictly positive margin fails: +1.5 gives "F", while 0 or -0.3 gives an
            // empty cell rather than a pass marker.
            if (deltaFromRefParam.Value > 0)
            {
                return "F";
            }

            return "";
        }

        private object GetPassFailColor()
        {
            var deltaFromRefParam = Data.SafeGet<IRelativeAmplitudeParameter>("WorstPowerRelativeToLimit");
            if (deltaFromRefParam.Value > 0)
            {
                // Same threshold as GetPassFail, so the red styling always matches the "F" text.
                return System.Windows.Media.Brushes.Red;
            }

            // Null applies no style, leaving the cell's default look.
            return null;
        }

        private string GetDeltaFromReference()
        {
            // Relative to the reference power, a different value from the relative-to-limit one
            // used for pass/fail.
            var deltaFromRefParam = Data.SafeGet<IRelativeAmplitudeParameter>("WorstPowerRelativeToReference");
            var deltaFromRefVal = deltaFromRefParam.Value;
            return GetStringFromAmplitude(deltaFromRefVal, FormatStringForRelAmp);
        }
    }
}
