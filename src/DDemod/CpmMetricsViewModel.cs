/*
 * Builds the view model for a table of demodulation metrics. The constructor reads named result
 * and pass/fail parameters from Data and registers display values, labels and fail flags through
 * AddValue. Each display value is a lambda that reads its parameter when evaluated and formats it
 * through one of three converter fields, using private helpers that turn NaN into "---". Fail
 * flags show a red "F" whose visibility is tied to the inverse of a boolean pass parameter.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph;
using Agilent.SA.Measurements.DDemod;
using System;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common;
using System.Windows.Threading;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    [View(typeof(CpmMetricsView))]
    public class CpmMetricsViewModel : DDemodMetricsResultViewModelBase
    {
        /// <summary>
        /// Four-digit unitless converter, used only by the one-argument formatter for H1 and H2.
        /// </summary>
        readonly ValueConverter _noUnitValueConverter4Digs = new NumericConverter(Units.NoUnits, 4);
        /// <summary>
        /// Two-digit unitless converter; the two-argument formatter appends its own fixed unit text
        /// after the number.
        /// </summary>
        readonly ValueConverter _noUnitValueConverter = new NumericConverter(Units.NoUnits, 2);
        /// <summary>
        /// Frequency converter whose unit list comes from this string, used for the carrier offset
        /// in hertz and for deviation.
        /// </summary>
        readonly ValueConverter _frequencyValueConverter = new NumericConverter(new Units("Hz,kHz,mHz,µHz"), 2);
        public CpmMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext,
            string resultName, Func<string> windowTitleFunc, TraceDataType traceData, TraceFormatType traceFormat, bool isCascadingResultMenu = true)
            : base(viewData, parent, locator, serviceContext, traceData, traceFormat, isCascadingResultMenu)
        {
            ResultName = resultName;
            Initialize();

            // The title is rebuilt through GetWindowTitle each time LabelFunc runs, so a changed
            // windowTitleFunc result shows up without rebuilding the model.
            WindowTitle.LabelFunc = () => GetWindowTitle(windowTitleFunc);

            Name.GetFunction = windowTitleFunc;


            // Main Metrics
            var freqErrUnit = Data.SafeGet<IEnumParameter>("FreqErrorTestUnit");
            // Parameters are looked up once here; the lambdas below capture these references and
            // read .Value only when displayed.
            var rmsEvm = Data.SafeGet<IDoubleParameter>("ResRmsEvm");
            var pkEvm = Data.SafeGet<IDoubleParameter>("ResPkEvm");
            var rmsMagErr = Data.SafeGet<IDoubleParameter>("ResRmsMagErr");
            var pkMagErr = Data.SafeGet<IDoubleParameter>("ResPkMagErr");
            var freqErrInHz = Data.SafeGet<IDoubleParameter>("ResFreqErrInHz");
            var freqErrInPpm = Data.SafeGet<IDoubleParameter>("ResFreqErrInPpm");
            var freqDeviation = Data.SafeGet<IDoubleParameter>("ResFreqDeviation");
            var freqDeviationAccuracy = Data.SafeGet<IDoubleParameter>("ResFreqDeviationAccuracy");
            var txPower = Data.SafeGet<IDoubleParameter>("ResTxPower");
            var h1Result = Data.SafeGet<IDoubleParameter>("ResCpmH1");
            var h2Result = Data.SafeGet<IDoubleParameter>("ResCpmH2");

            // Results
            AddValue(new ResultValueEx("TxPower") { GetFunction = () => GetFixedUnitFormattedValue(txPower.Value, "dBm"), });
            // The rows whose names contain Fsk are fed from the EVM parameters, so the FSK error
            // rows show rms and peak EVM.
            AddValue(new ResultValueEx("RmsFskError") { GetFunction = () => GetFixedUnitFormattedValue(rmsEvm.Value, "%rms") });
            AddValue(new ResultValueEx("PeakFskError") { GetFunction = () => GetFixedUnitFormattedValue(pkEvm.Value, "%pk") });
            AddValue(new ResultValueEx("RmsMagError") { GetFunction = () => GetFixedUnitFormattedValue(rmsMagErr.Value, "%rms") });
            AddValue(new ResultValueEx("PeakMagError") { GetFunction = () => GetFixedUnitFormattedValue(pkMagErr.Value, "%pk") });
            // The unit is chosen at each read: when FreqErrorTestUnit equals HertzPpm.Ppm the ppm
            // result is shown with a fixed "ppm" suffix, otherwise the hertz result goes through
            // the frequency converter, so switching units needs no re-registration.
            AddValue(new ResultValueEx("CarrOffset") { GetFunction = () => freqErrUnit.Value.Equals(HertzPpm.Ppm) ? GetFixedUnitFormattedValue(freqErrInPpm.Value, "ppm") : GetFrequencyFormattedValue(freqErrInHz.Value) });
            AddValue(new ResultValueEx("Deviation") { GetFunction = () => GetFrequencyFormattedValue(freqDeviation.Value) });
            AddValue(new ResultValueEx("DevAccuracy") { GetFunction = () => GetFixedUnitFormattedValue(freqDeviationAccuracy.Value, "%") });
            // H1 and H2 carry no unit and use the four-digit converter.
            AddValue(new ResultValueEx("H1Result") { GetFunction = () => GetFixedUnitFormattedValue(h1Result.Value) });
            AddValue(new ResultValueEx("H2Result") { GetFunction = () => GetFixedUnitFormattedValue(h2Result.Value) });

            // Labels
            AddValue(new LocalLabel("FskErrorLabel") { LabelFunc = () => "FSK Error" });
            AddValue(new LocalLabel("MagErrorLabel") { LabelFunc = () => "Mag Error (Carr)" });
            AddValue(new LocalLabel("TxPowerLabel") { LabelFunc = SoftpanelResources.Methods.TxPower });
            AddValue(new LocalLabel("CarrOffsetLabel") { LabelFunc = () => "Carr Freq Offset" });
            AddValue(new LocalLabel("DeviationLabel") { LabelFunc = () => "Deviation" });
            AddValue(new LocalLabel("DevAccuracyLabel") { LabelFunc = () => "Deviation Accuracy" });
            AddValue(new LocalLabel("H1Label") { LabelFunc = () => "H1" });
            AddValue(new LocalLabel("H2Label") { LabelFunc = () => "H2" });


            // Each fail flag always shows "F" in red; the modifier, given the pass parameter as
            // its source, sets IsVisible to the negation of that parameter, so the flag is visible
            // only when the check fails.
            var isRmsFskErrPassParameter = Data.SafeGet<IBooleanParameter>("IsRmsEvmAvgPass");
            var fail = 
                new ResultValueEx("IsFskErrorPass")
                {
                    GetFunction = () => "F",
                    Modifier = new ValueModifier<ResultValueEx>((value) => value.IsVisible = !isRmsFskErrPassParameter.Value, isRmsFskErrPassParameter),
                    StyleFunc = FilledColorMethods.Red,
                };
            AddValue(fail);

            var isTxPowerPassParameter = Data.SafeGet<IBooleanParameter>("IsTxPowerAvgPass");
            // The same fail variable is reused; each object was already added, so reassigning it
            // does not remove the earlier flag.
            fail =
                new ResultValueEx("IsTxPowerPass")
                {
                    GetFunction = () => "F",
                    Modifier = new ValueModifier<ResultValueEx>((value) => value.IsVisible = !isTxPowerPassParameter.Value, isTxPowerPassParameter),
                    StyleFunc = FilledColorMethods.Red,
                };
            AddValue(fail);

            var isFreqErrorPassParameter = Data.SafeGet<IBooleanParameter>("IsFreqErrorAvgPass");
            fail =
                new ResultValueEx("IsCarrOffsetPass")
                {
                    GetFunction = () => "F",
                    Modifier = new ValueModifier<ResultValueEx>((value) => value.IsVisible = !isFreqErrorPassParameter.Value, isFreqErrorPassParameter),
                    StyleFunc = FilledColorMethods.Red,
                };
            AddValue(fail);

            var isDevAccuracyPassParameter = Data.SafeGet<IBooleanParameter>("IsDeviationAccuracyPass");
            fail =
                new ResultValueEx("IsDevAccuracyPass")
                {
                    GetFunction = () => "F",
                    Modifier = new ValueModifier<ResultValueEx>((value) => value.IsVisible = !isDevAccuracyPassParameter.Value, isDevAccuracyPassParameter),
                    StyleFunc = FilledColorMethods.Red,
                };
            AddValue(fail);

        }

        /// <summary>
        /// All three formatters share the same NaN rule: a NaN result prints "---" instead of a
        /// number. This overload adds no unit text.
        /// </summary>
        private string GetFixedUnitFormattedValue(double value)
        {
            if (double.IsNaN(value))
            {
                return "---";
            }

            return _noUnitValueConverter4Digs.ConvertToString(value);
        }

        /// <summary>
        /// Formats with two digits and appends a space and the caller's unit, so a value passed
        /// with "dBm" ends in " dBm".
        /// </summary>
        private string GetFixedUnitFormattedValue(double value, string unit)
        {
            if (double.IsNaN(value))
            {
                return "---";
            }

            return _noUnitValueConverter.ConvertToString(value) + " " + unit;
        }

        /// <summary>
        /// Unit text comes from the converter's frequency units rather than a fixed suffix.
        /// </summary>
        private string GetFrequencyFormattedValue(double value)
        {
            if (double.IsNaN(value))
            {
                return "---";
            }

            return _frequencyValueConverter.ConvertToString(value);
        }
    }
}
