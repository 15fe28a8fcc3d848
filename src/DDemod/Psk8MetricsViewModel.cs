/*
 * A metrics table built from demodulation results. The constructor looks up named result
 * parameters from Data and captures them in getter lambdas, so each row formats the parameter's
 * current value whenever it is read. It adds three kinds of rows: value rows, fixed label rows,
 * and four fail-indicator rows that show "F" only when their pass flag is false. Three private
 * formatters turn NaN into "---" and otherwise attach a unit, either through a two-decimal
 * converter or through the frequency converter.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.Common;
    using Keysight.SA.Data;
    using System;

    /// <summary>
    /// Links this view model to Psk8MetricsView as its view.
    /// </summary>
    [View(typeof(Psk8MetricsView))]
    public class Psk8MetricsViewModel : DDemodMetricsResultViewModelBase
    {
        #region private members

        /// <summary>
        /// Formats numbers to two decimals with no unit of its own. GetFixedUnitFormattedValue
        /// appends the unit text after it, separated by a space.
        /// </summary>
        private ValueConverter _noUnitValueConverter;
        /// <summary>
        /// Formats frequencies to two decimals using a unit set built from the listed unit names.
        /// GetFrequencyFormattedValue returns its output unchanged, with no unit added afterwards.
        /// </summary>
        private ValueConverter _frequencyValueConverter;

        #endregion

        #region constructor

        public Psk8MetricsViewModel(IViewDataEx viewData,
            IViewModel parent,
            Locator locator,
            ServiceContext serviceContext,
            string resultName, Func<string> windowTitleFunc,
            TraceDataType traceData, TraceFormatType traceFormat,
            bool isCascadingResultMenu = true)
            : base(viewData, parent, locator, serviceContext,
                traceData, traceFormat, isCascadingResultMenu)
        {
            // Both converters are created here, before any row is registered. Every getter lambda
            // below reaches them through the formatter methods.
            _noUnitValueConverter = new NumericConverter(Units.NoUnits, 2);
            _frequencyValueConverter = new NumericConverter(new Units("Hz,kHz,mHz,µHz"), 2);

            ResultName = resultName;
            Initialize();

            // The title is computed lazily. GetWindowTitle wraps windowTitleFunc each time the
            // label is evaluated, not once at construction.
            WindowTitle.LabelFunc = () => GetWindowTitle(windowTitleFunc);

            Name.GetFunction = windowTitleFunc;

            // These two enum parameters choose ppm or Hz for the FreqError and ClockError rows.
            // They are read again on every evaluation, so switching the unit takes effect on the
            // next read.
            IEnumParameter freqErrUnit = Data.SafeGet<IEnumParameter>("FreqErrorTestUnit");
            IEnumParameter clkErrUnit = Data.SafeGet<IEnumParameter>("ClockErrorTestUnit");

            // Each parameter reference is captured by a lambda below, and its Value is read only
            // when that row's GetFunction runs.
            IDoubleParameter rmsEvm = Data.SafeGet<IDoubleParameter>("ResRmsEvm");
            IDoubleParameter pkEvm = Data.SafeGet<IDoubleParameter>("ResPkEvm");
            IDoubleParameter rmsMagErr = Data.SafeGet<IDoubleParameter>("ResRmsMagErr");
            IDoubleParameter pkMagErr = Data.SafeGet<IDoubleParameter>("ResPkMagErr");
            IDoubleParameter rmsPhaseErr = Data.SafeGet<IDoubleParameter>("ResRmsPhaseErr");
            IDoubleParameter pkPhaseErr = Data.SafeGet<IDoubleParameter>("ResPkPhaseErr");
            IDoubleParameter freqErrInHz = Data.SafeGet<IDoubleParameter>("ResFreqErrInHz");
            IDoubleParameter freqErrInPpm = Data.SafeGet<IDoubleParameter>("ResFreqErrInPpm");
            IDoubleParameter quadErr = Data.SafeGet<IDoubleParameter>("ResQuadErr");
            IDoubleParameter iqOffset = Data.SafeGet<IDoubleParameter>("ResIqOffset");
            IDoubleParameter gainErr = Data.SafeGet<IDoubleParameter>("ResGainImb");
            IDoubleParameter txPower = Data.SafeGet<IDoubleParameter>("ResTxPower");
            IDoubleParameter clkErrInHz = Data.SafeGet<IDoubleParameter>("ResClkErrInHz");
            IDoubleParameter clkErrInPpm = Data.SafeGet<IDoubleParameter>("ResClkErrInPpm");
            IDoubleParameter snr = Data.SafeGet<IDoubleParameter>("ResSNR");

            IDoubleParameter droopRate = Data.SafeGet<IDoubleParameter>("ResDroopRate");

            // Always show
            AddValue(new ResultValueEx("TxPower") { GetFunction = () => GetFixedUnitFormattedValue(txPower.Value, "dBm") });
            AddValue(new ResultValueEx("RmsEvm") { GetFunction = () => GetFixedUnitFormattedValue(rmsEvm.Value, "%rms") });
            AddValue(new ResultValueEx("PeakEvm") { GetFunction = () => GetFixedUnitFormattedValue(pkEvm.Value, "%pk") });
            AddValue(new ResultValueEx("RmsMagError") { GetFunction = () => GetFixedUnitFormattedValue(rmsMagErr.Value, "%rms") });
            AddValue(new ResultValueEx("PeakMagError") { GetFunction = () => GetFixedUnitFormattedValue(pkMagErr.Value, "%pk") });
            AddValue(new ResultValueEx("RmsPhaseError") { GetFunction = () => GetFixedUnitFormattedValue(rmsPhaseErr.Value, "°rms") });
            AddValue(new ResultValueEx("PeakPhaseError") { GetFunction = () => GetFixedUnitFormattedValue(pkPhaseErr.Value, "°pk") });
            // The enum value is cast to int and then to HertzPpm. Ppm selects the ppm result with
            // a fixed " ppm" suffix. Any other value selects the Hz result, formatted by the
            // frequency converter. Both results exist, and only the selected one is displayed.
            AddValue(new ResultValueEx("FreqError") { GetFunction = () => (HertzPpm)(int)freqErrUnit.Value == HertzPpm.Ppm ?
                                                                                                                                     GetFixedUnitFormattedValue(freqErrInPpm.Value, "ppm") :
                                                                                                                                     GetFrequencyFormattedValue(freqErrInHz.Value)});
            AddValue(new ResultValueEx("SNR") { GetFunction = () => GetFixedUnitFormattedValue(snr.Value, "dB") });
            // Same unit switch as FreqError, driven by the clock error unit parameter and the two
            // clock error results.
            AddValue(new ResultValueEx("ClockError") { GetFunction = () => (HertzPpm)(int)clkErrUnit.Value == HertzPpm.Ppm ?
                                                                                                                                      GetFixedUnitFormattedValue(clkErrInPpm.Value, "ppm") :
                                                                                                                                      GetFrequencyFormattedValue(clkErrInHz.Value)});
            AddValue(new ResultValueEx("IqOffset") { GetFunction = () => GetFixedUnitFormattedValue(iqOffset.Value, "dB") });
            AddValue(new ResultValueEx("QuadError") { GetFunction = () => GetFixedUnitFormattedValue(quadErr.Value, "°") });
            AddValue(new ResultValueEx("GainImb") { GetFunction = () => GetFixedUnitFormattedValue(gainErr.Value, "dB") });
            // Only this row uses the short formatter. Its number and "dB/sym" are joined with no
            // space, unlike the spaced " unit" form of the rows above.
            AddValue(new ResultValueEx("DroopRate") { GetFunction = () => GetFixedUnitShortFormattedValue(droopRate.Value, "dB/sym") });

            //Edge cases no actual RESULT value, rather a fixed strings
            AddValue(new LocalLabel("EvmLabel") { LabelFunc = () => SoftpanelResources.EVM });
            // Some labels assign a resource method group directly as LabelFunc, while others wrap
            // a resource property in a lambda. In both cases the text is fetched each time
            // LabelFunc is invoked.
            AddValue(new LocalLabel("MagErrorLabel") { LabelFunc = SoftpanelResources.Methods.MagError });
            AddValue(new LocalLabel("PhaseErrorLabel") { LabelFunc = SoftpanelResources.Methods.PhaseError });
            AddValue(new LocalLabel("TxPowerLabel") { LabelFunc = SoftpanelResources.Methods.TxPower });
            // Builds the label from two separate resources joined by one space.
            AddValue(new LocalLabel("FreqErrorLabel") { LabelFunc = () => string.Format("{0} {1}" , SoftpanelResources.Freq, SoftpanelResources.ErrorLc) });
            AddValue(new LocalLabel("ClockErrorLabel") { LabelFunc = SoftpanelResources.Methods.ClockError });
            AddValue(new LocalLabel("IqOffsetLabel") { LabelFunc = SoftpanelResources.Methods.IQOffset });
            AddValue(new LocalLabel("SnrLabel") { LabelFunc = () => SoftpanelResources.SnrMer });
            AddValue(new LocalLabel("QuadErrorLabel") { LabelFunc = SoftpanelResources.Methods.QuadError });
            AddValue(new LocalLabel("GainImbLabel") { LabelFunc = SoftpanelResources.Methods.GainImb });
            AddValue(new LocalLabel("DroopRateLabel") { LabelFunc = () => SoftpanelResources.AmpDroop });

            //Fail rows
            var isEvmPassParameter = Data.SafeGet<BooleanParameter>("IsRmsEvmAvgPass");
            // Fail row: its text is always "F" with a red fill. The Modifier sets IsVisible to the
            // negation of the pass flag, so the row appears only when the average RMS EVM check is
            // false. The flag parameter is also passed to ValueModifier alongside the lambda.
            AddValue(new ResultValueEx("IsEvmPass")
            { GetFunction = () => "F", Modifier = new ValueModifier<ResultValueEx>(value =>
                value.IsVisible = !isEvmPassParameter.Value, isEvmPassParameter), StyleFunc = FilledColorMethods.Red});         
            
            // Same fail-row pattern, driven by the average Tx power pass flag.
            var isTxPowerPassParameter = Data.SafeGet<BooleanParameter>("IsTxPowerAvgPass");
            AddValue(new ResultValueEx("IsTxPowerPass")
            { GetFunction = () => "F", Modifier = new ValueModifier<ResultValueEx>(value =>
                value.IsVisible = !isTxPowerPassParameter.Value, isTxPowerPassParameter), StyleFunc = FilledColorMethods.Red});

            // Same fail-row pattern, driven by the average frequency error pass flag.
            var isFreqErrorPassParameter = Data.SafeGet<BooleanParameter>("IsFreqErrorAvgPass");
            AddValue(new ResultValueEx("IsFreqErrorPass")
            { GetFunction = () => "F", Modifier = new ValueModifier<ResultValueEx>(value =>
                value.IsVisible = !isFreqErrorPassParameter.Value, isFreqErrorPassParameter), StyleFunc = FilledColorMethods.Red});

            // Same fail-row pattern, driven by the average clock error pass flag.
            var isClkErrorPassParameter = Data.SafeGet<BooleanParameter>("IsClockErrorAvgPass");
            AddValue(new ResultValueEx("IsClockErrorPass")
            { GetFunction = () => "F", Modifier = new ValueModifier<ResultValueEx>(value =>
                value.IsVisible = !isClkErrorPassParameter.Value, isClkErrorPassParameter), StyleFunc = FilledColorMethods.Red});
        }

        /// <summary>
        /// Used only for droop rate. It passes the value with format "F2" to
        /// DDemodDisplayUtils.AdjustValue and appends the unit directly, with no separator.
        /// </summary>
        private string GetFixedUnitShortFormattedValue(double value, string unit)
        {
            // NaN becomes the "---" placeholder before any formatting is tried. The same check
            // opens the other two formatters.
            if (double.IsNaN(value))
            {
                return "---";
            }

            return DDemodDisplayUtils.AdjustValue(value, "F2") + unit;
        }
        /// <summary>
        /// Converts the number with the two-decimal no-unit converter, then joins it, a single
        /// space, and the caller's unit. For unit "dBm" the result ends in " dBm".
        /// </summary>
        private string GetFixedUnitFormattedValue(double value, string unit)
        {
            if (double.IsNaN(value))
            {
                return "---";
            }
            // Only NaN is intercepted above, so infinities reach the converter.
            return string.Concat(_noUnitValueConverter.ConvertToString(value), " ", unit);
        }

        /// <summary>
        /// Takes no unit argument, because the frequency converter's output already carries the
        /// unit text.
        /// </summary>
        private string GetFrequencyFormattedValue(double value)
        {
            if (double.IsNaN(value))
            {
                return "---";
            }
            return _frequencyValueConverter.ConvertToString(value);
        }
         #endregion constructor
    }
}
