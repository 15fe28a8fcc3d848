/*
 * Builds the view model behind a BPSK measurement metrics panel. The constructor looks up named
 * result parameters from Data and registers display values whose GetFunction lambdas read each
 * parameter's current Value and format it only when the value is evaluated. It also registers
 * localized row labels and three red "F" flags, one each for EVM, Tx power and frequency error.
 * The three private helpers do the formatting, and each returns "---" when the value is NaN.
 */
using System;
using Keysight.SA.Data;
using Agilent.SA.Measurements.DDemod;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    [View(typeof(BpskMetricsView))]
    public class BpskMetricsViewModel : DDemodMetricsResultViewModelBase
    {
        /// <summary>
        /// Two-decimal converter with no units. The fixed-unit helper appends its own unit text
        /// after the converted number.
        /// </summary>
        private ValueConverter _noUnitValueConverter;
        /// <summary>
        /// Two-decimal converter over the listed frequency units. It is used only for the frequency
        /// error in Hz, so its output carries its own unit text.
        /// </summary>
        private ValueConverter _frequencyValueConverter;

        /// <summary>
        /// Both converters are created before Initialize and before any GetFunction is registered,
        /// so they are ready whenever a value is formatted. ResultName is assigned before
        /// Initialize is called, so it is already set during that call.
        /// </summary>
        public BpskMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, string resultName, 
            Func<string> windowTitleFunc,
            TraceDataType traceData, TraceFormatType traceFormat, bool isCascadingResultMenu = true)
            : base(viewData, parent, locator, serviceContext, traceData, traceFormat, isCascadingResultMenu)
        {
            _noUnitValueConverter = new NumericConverter(Units.NoUnits, 2);
            _frequencyValueConverter = new NumericConverter(new Units("Hz,kHz,mHz,µHz"), 2);

            this.ResultName = resultName;

            Initialize();

            // The title is computed inside a lambda, so it follows windowTitleFunc each time it is
            // read rather than being fixed here.
            this.WindowTitle.LabelFunc = () => this.GetWindowTitle(windowTitleFunc);
            this.Name.GetFunction = windowTitleFunc;

            // Its Value is checked on every FreqError evaluation, so a change of unit takes effect
            // the next time that value is read.
            var freqErrUnit = Data.SafeGet<IEnumParameter>("FreqErrorTestUnit");

            // These parameter objects are captured by the lambdas below, and their Value is read
            // at display time, not here.
            var rmsEvm = Data.SafeGet<IDoubleParameter>("ResRmsEvm");
            var pkEvm = Data.SafeGet<IDoubleParameter>("ResPkEvm");
            var rmsMagErr = Data.SafeGet<IDoubleParameter>("ResRmsMagErr");
            var pkMagErr = Data.SafeGet<IDoubleParameter>("ResPkMagErr");
            var rmsPhaseErr = Data.SafeGet<IDoubleParameter>("ResRmsPhaseErr");
            var pkPhaseErr = Data.SafeGet<IDoubleParameter>("ResPkPhaseErr");
            var txPower = Data.SafeGet<IDoubleParameter>("ResTxPower");

            var freqErrInHz = Data.SafeGet<IDoubleParameter>("ResFreqErrInHz");
            var freqErrInPpm = Data.SafeGet<IDoubleParameter>("ResFreqErrInPpm");

            var iqOffset = Data.SafeGet<IDoubleParameter>("ResIqOffset");
            var droopRate = Data.SafeGet<IDoubleParameter>("ResDroopRate");

            AddValue(new ResultValueEx("TxPower") { GetFunction = () => this.GetFixedUnitFormattedValue(txPower.Value, "dBm") });

            AddValue(new ResultValueEx("RmsEvm") { GetFunction = () => this.GetFixedUnitFormattedValue(rmsEvm.Value, "%rms") });
            AddValue(new ResultValueEx("PeakEvm") { GetFunction = () => this.GetFixedUnitFormattedValue(pkEvm.Value, "%pk") });

            AddValue(new ResultValueEx("RmsMagError") { GetFunction = () => this.GetFixedUnitFormattedValue(rmsMagErr.Value, "%rms") });
            AddValue(new ResultValueEx("PeakMagError") { GetFunction = () => this.GetFixedUnitFormattedValue(pkMagErr.Value, "%pk") });

            AddValue(new ResultValueEx("RmsPhaseError") { GetFunction = () => this.GetFixedUnitFormattedValue(rmsPhaseErr.Value, "°rms") });
            AddValue(new ResultValueEx("PeakPhaseError") { GetFunction = () => this.GetFixedUnitFormattedValue(pkPhaseErr.Value, "°pk") });

            // When the unit equals HertzPpm.Ppm, the ppm result is shown with a fixed "ppm"
            // suffix. Any other unit value shows the Hz result through the frequency converter.
            AddValue(new ResultValueEx("FreqError") { GetFunction = () => Equals(freqErrUnit.Value, HertzPpm.Ppm) ? this.GetFixedUnitFormattedValue(freqErrInPpm.Value, "ppm") : this.GetFrequencyFormattedValue(freqErrInHz.Value) });

            AddValue(new ResultValueEx("IqOffset") { GetFunction = () => this.GetFixedUnitFormattedValue(iqOffset.Value, "dB") });
            // Droop rate uses the short formatter, so its number is written as "F2" and "dB/sym"
            // follows it with no space.
            AddValue(new ResultValueEx("DroopRate") { GetFunction = () => this.GetFixedUnitShortFormattedValue(droopRate.Value, "dB/sym") });

            // The EVM and frequency error labels are lambdas. The frequency error label joins two
            // resource strings with one space. The other labels pass resource methods directly.
            AddValue(new LocalLabel("EvmLabel") { LabelFunc = () => SoftpanelResources.EVM });
            AddValue(new LocalLabel("MagErrorLabel") { LabelFunc = SoftpanelResources.Methods.MagError });
            AddValue(new LocalLabel("PhaseErrorLabel") { LabelFunc = SoftpanelResources.Methods.PhaseError });
            AddValue(new LocalLabel("TxPowerLabel") { LabelFunc = SoftpanelResources.Methods.TxPower });
            AddValue(new LocalLabel("FreqErrorLabel") { LabelFunc = () => SoftpanelResources.Freq + " " + SoftpanelResources.ErrorLc });
            AddValue(new LocalLabel("IqOffsetLabel") { LabelFunc = SoftpanelResources.Methods.IQOffset });
            AddValue(new LocalLabel("DroopRateLabel") { LabelFunc = SoftpanelResources.Methods.AmpDroop });

            var isEvmPassParameter = Data.SafeGet<IBooleanParameter>("IsRmsEvmAvgPass");
            // The flag always shows the constant "F" in red. The modifier hides it while
            // IsRmsEvmAvgPass is true, so it is visible only on a failed average.
            AddValue(new ResultValueEx("IsEvmPass") { GetFunction = () => "F", Modifier = new ValueModifier<ResultValueEx>((value) => { value.IsVisible = !isEvmPassParameter.Value; }, isEvmPassParameter), StyleFunc = FilledColorMethods.Red });

            var isTxPowerPassParameter = Data.SafeGet<IBooleanParameter>("IsTxPowerAvgPass");
            // Same flag pattern as the EVM flag, driven by IsTxPowerAvgPass.
            AddValue(new ResultValueEx("IsTxPowerPass") { GetFunction = () => "F", Modifier = new ValueModifier<ResultValueEx>((value) => { value.IsVisible = !isTxPowerPassParameter.Value; }, isTxPowerPassParameter), StyleFunc = FilledColorMethods.Red });

            var isFreqErrorPassParameter = Data.SafeGet<IBooleanParameter>("IsFreqErrorAvgPass");
            // Same flag pattern, driven by IsFreqErrorAvgPass.
            AddValue(new ResultValueEx("IsFreqErrorPass") { GetFunction = () => "F", Modifier = new ValueModifier<ResultValueEx>((value) => { value.IsVisible = !isFreqErrorPassParameter.Value; }, isFreqErrorPassParameter), StyleFunc = FilledColorMethods.Red });
        }

        private string GetFixedUnitShortFormattedValue(double value, string unit)
        {
            if (double.IsNaN(value))
            {
                return "---";
            }
            // The unit is joined with no separator, so -0.5 gives AdjustValue's "F2" text followed
            // directly by "dB/sym".
            return DDemodDisplayUtils.AdjustValue(value, "F2") + unit;
        }

        private string GetFixedUnitFormattedValue(double value, string unit)
        {
            if (double.IsNaN(value))
            {
                return "---";
            }
            // The number uses the native culture, and one space separates it from the unit, as in
            // converter text then " %rms".
            return _noUnitValueConverter.ConvertToString(value, ValueConverterCulture.NativeCulture, null) + " " + unit;

        }

        private string GetFrequencyFormattedValue(double value)
        {
            if (Double.IsNaN(value))
            {
                return "---";
            }

            // No unit is appended here, because the converter's own unit list supplies it.
            return _frequencyValueConverter.ConvertToString(value, ValueConverterCulture.NativeCulture, null);
        }
    }
}
