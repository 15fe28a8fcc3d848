/*
 * Builds the cell set for an FSK demodulation metrics table. The constructor looks up measurement
 * parameters by name from Data, then registers value cells, text labels and red "F" fail markers.
 * The value cells read their parameter's current Value each time their GetFunction runs. The two
 * formatting helpers share the converters created at the start of the constructor, and both show
 * "---" for NaN. Carrier offset and clock error choose between ppm and frequency text at
 * evaluation time, from a unit enum parameter.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Xsa.Presentation.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.DDemod;
using sp = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods;
using StyleResx = Xsa.Presentation.Common.FilledColorMethods;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    [View(typeof(FskMetricsView))]
    public class FskMetricsViewModel : DDemodMetricsResultViewModelBase
    {
        /// <summary>
        /// The converters are created first because every GetFunction registered below formats
        /// through them. The lambdas capture the parameter locals, so they read fresh values on
        /// every evaluation instead of a snapshot taken here.
        /// </summary>
        public FskMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext,
            string resultName, Func<string> windowTitleFunc, TraceDataType traceData, TraceFormatType traceFormat,
            Boolean isCascadingResultMenu = true)
            : base(viewData, parent, locator, serviceContext, traceData, traceFormat, isCascadingResultMenu)
        {
            // This converter produces only the number; GetFixedUnitFormattedValue appends the unit
            // text itself.
            _noUnitValueConverter = new NumericConverter(Units.NoUnits, 2);
            // This converter is given a unit list and returns the full frequency text, so
            // GetFrequencyFormattedValue appends nothing.
            _frequencyValueConverter = new NumericConverter(new Units("Hz,kHz,mHz,µHz"), 2);
           
            ResultName = resultName;
            Initialize();
            // The title and the Name call windowTitleFunc lazily. The title goes through
            // GetWindowTitle, while Name uses the delegate directly.
            this.WindowTitle.LabelFunc = () => GetWindowTitle(windowTitleFunc);
            this.Name.GetFunction = windowTitleFunc;

            //Parameters
            var freqErrUnit = Data.SafeGet<IEnumParameter>("FreqErrorTestUnit");
            // The unit enums are read inside the CarrOffset and ClkError lambdas, so a unit change
            // takes effect on the next evaluation without rebuilding the cells.
            var clkErrUnit = Data.SafeGet<IEnumParameter>("ClockErrorTestUnit");
            var rmsEvm = Data.SafeGet<IDoubleParameter>("ResRmsEvm");
            var pkEvm = Data.SafeGet<IDoubleParameter>("ResPkEvm");
            var rmsMagErr = Data.SafeGet<IDoubleParameter>("ResRmsMagErr");
            var pkMagErr = Data.SafeGet<IDoubleParameter>("ResPkMagErr");
            var freqErrInHz = Data.SafeGet<IDoubleParameter>("ResFreqErrInHz");
            var freqErrInPpm = Data.SafeGet<IDoubleParameter>("ResFreqErrInPpm");
            var freqDeviation = Data.SafeGet<IDoubleParameter>("ResFreqDeviation");
            var freqDeviationAccuracy = Data.SafeGet<IDoubleParameter>("ResFreqDeviationAccuracy");
            var txPower = Data.SafeGet<IDoubleParameter>("ResTxPower");
            var clkErrInHz = Data.SafeGet<IDoubleParameter>("ResClkErrInHz");
            var clkErrInPpm = Data.SafeGet<IDoubleParameter>("ResClkErrInPpm");
            
            // Cell Style Row 1 = Measured
            AddValue(new ResultValueEx("TxPower") { GetFunction = () => GetFixedUnitFormattedValue(txPower.Value, "dBm") });
            // The FSK error cells take their numbers from the EVM-named result parameters, with
            // "%rms" and "%pk" suffixes.
            AddValue(new ResultValueEx("RmsFskError") { GetFunction = () => GetFixedUnitFormattedValue(rmsEvm.Value, "%rms") });
            AddValue(new ResultValueEx("PeakFskError") { GetFunction = () => GetFixedUnitFormattedValue(pkEvm.Value, "%pk") });
            AddValue(new ResultValueEx("RmsMagError") { GetFunction = () => GetFixedUnitFormattedValue(rmsMagErr.Value, "%rms") });
            AddValue(new ResultValueEx("PeakMagError") { GetFunction = () => GetFixedUnitFormattedValue(pkMagErr.Value, "%pk") });
            // When the unit parameter equals HertzPpm.Ppm, the ppm result is shown with a fixed
            // "ppm" suffix. For any other unit value, the Hz result goes through the frequency
            // converter.
            AddValue(new ResultValueEx("CarrOffset")
            {
                GetFunction = () => freqErrUnit.Value.Equals(HertzPpm.Ppm)
                    ? GetFixedUnitFormattedValue(freqErrInPpm.Value, "ppm")
                    : GetFrequencyFormattedValue(freqErrInHz.Value)
            });
            AddValue(new ResultValueEx("Deviation") { GetFunction = () => GetFrequencyFormattedValue(freqDeviation.Value) });
            AddValue(new ResultValueEx("DevAccuracy") { GetFunction = () => GetFixedUnitFormattedValue(freqDeviationAccuracy.Value, "%") });
            // This follows the same unit choice as CarrOffset, but uses the clock error unit and
            // the clock error results.
            AddValue(new ResultValueEx("ClkError")
            {
                GetFunction = () => clkErrUnit.Value.Equals(HertzPpm.Ppm)
                    ? GetFixedUnitFormattedValue(clkErrInPpm.Value, "ppm")
                    : GetFrequencyFormattedValue(clkErrInHz.Value)
            });

            // Most labels are literal strings. TxPowerLabel instead takes its text from the
            // sp.TxPower method group.
            AddValue(new LocalLabel("FskErrorLabel") { LabelFunc = () => "FSK Error" });
            AddValue(new LocalLabel("MagErrorLabel") { LabelFunc = () => "Mag Error (Carr)" });
            AddValue(new LocalLabel("TxPowerLabel") { LabelFunc = sp.TxPower });
            AddValue(new LocalLabel("CarrOffsetLabel") { LabelFunc = () => "Carr Freq Offset" });
            AddValue(new LocalLabel("DeviationLabel") { LabelFunc = () => "Deviation" });
            AddValue(new LocalLabel("DevAccuracyLabel") { LabelFunc = () => "Deviation Accuracy" });
            AddValue(new LocalLabel("ClkErrorLabel") { LabelFunc = () => "Clock Error" });

            //Cell Style Row 3 = Pass/Fail
            var isRmsFskErrPassParameter = Data.SafeGet<IBooleanParameter>("IsRmsEvmAvgPass");
            // A fail marker's text is always "F". Only its visibility changes: the modifier sets
            // IsVisible to the negation of the pass flag. For example, a flag of true hides the
            // marker, and false shows a red "F".
            var rmsFskErrPassValue = new ResultValueEx("IsFskErrorPass") { GetFunction = () => "F" };
            rmsFskErrPassValue.Modifier = new ValueModifier<ResultValueEx>(value => value.IsVisible = !isRmsFskErrPassParameter.Value, isRmsFskErrPassParameter);
            rmsFskErrPassValue.StyleFunc = StyleResx.Red;
            AddValue(rmsFskErrPassValue);

            var isTxPowerPassParameter = Data.SafeGet<IBooleanParameter>("IsTxPowerAvgPass");
            var txPowerPassValue= new ResultValueEx("IsTxPowerPass") { GetFunction = () => "F" };
            txPowerPassValue.Modifier = new ValueModifier<ResultValueEx>(value => value.IsVisible = !isTxPowerPassParameter.Value, isTxPowerPassParameter);
            txPowerPassValue.StyleFunc = StyleResx.Red;
            AddValue(txPowerPassValue);

            // This marker follows IsFreqErrorAvgPass whichever unit CarrOffset is currently
            // displaying.
            var isFreqErrorPassParameter = Data.SafeGet<IBooleanParameter>("IsFreqErrorAvgPass");
            var freqErrorPassValue = new ResultValueEx("IsCarrOffsetPass") { GetFunction = () => "F" };
            freqErrorPassValue.Modifier = new ValueModifier<ResultValueEx>(value => value.IsVisible = !isFreqErrorPassParameter.Value, isFreqErrorPassParameter);
            freqErrorPassValue.StyleFunc = StyleResx.Red;
            AddValue(freqErrorPassValue);

            // The deviation accuracy marker reads IsDeviationAccuracyPass, while the other markers
            // read parameters named with "AvgPass".
            var isDevAccuracyPassParameter = Data.SafeGet<IBooleanParameter>("IsDeviationAccuracyPass");
            var devAccuracyPassValue = new ResultValueEx("IsDevAccuracyPass") { GetFunction = () => "F" };
            devAccuracyPassValue.Modifier = new ValueModifier<ResultValueEx>(value => value.IsVisible = !isDevAccuracyPassParameter.Value, isDevAccuracyPassParameter);
            devAccuracyPassValue.StyleFunc = StyleResx.Red;
            AddValue(devAccuracyPassValue);

            var isClkErrorPassParameter = Data.SafeGet<IBooleanParameter>("IsClockErrorAvgPass");
            var clkErrorPassValue = new ResultValueEx("IsClockErrorPass") { GetFunction = () => "F" };
            clkErrorPassValue.Modifier = new ValueModifier<ResultValueEx>(value => value.IsVisible = !isClkErrorPassParameter.Value, isClkErrorPassParameter);
            clkErrorPassValue.StyleFunc = StyleResx.Red;
            AddValue(clkErrorPassValue);
        }

        /// <summary>
        /// A NaN value marks an incomplete result and yields "---" with no unit appended. Any other
        /// value becomes the converter's text, a space and the unit. For example, a value with unit
        /// "dBm" becomes the number text followed by " dBm".
        /// </summary>
        private string GetFixedUnitFormattedValue(Double value, string unit)
        {
            if (Double.IsNaN(value)) //Incomplete
            {
                return "---";
            }
            return _noUnitValueConverter.ConvertToString(value) + " " + unit;
        }

        /// <summary>
        /// NaN yields "---". Otherwise the converter supplies both the number and its unit.
        /// </summary>
        private string GetFrequencyFormattedValue(Double value)
        {
            if (Double.IsNaN(value)) //Incomplete
            {
                return "---";
            }
            return _frequencyValueConverter.ConvertToString(value);
        }

        /// <summary>
        /// These two fields are assigned once in the constructor and read by the two formatting
        /// helpers on every cell evaluation.
        /// </summary>
        private ValueConverter _noUnitValueConverter;
        private ValueConverter _frequencyValueConverter;
    }
}
