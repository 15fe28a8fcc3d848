/*
 * Builds the view model behind a table of demodulation quality metrics. The constructor looks up
 * measurement parameters by name and registers display entries whose lambdas read those parameters
 * and format them only when the view asks. Labels are registered as separate entries. Three red
 * "F" markers are shown only while their matching average-pass flag is false. Three private
 * helpers do all numeric formatting, and each turns NaN into "---".
 */
using Agilent.SA.Measurements.DDemod;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Xsa.Presentation.Common;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    [ViewAttribute(typeof(EdgeMetricsView))]
    public class EdgeMetricsViewModel : DDemodMetricsResultViewModelBase
    {
        /// <summary>
        /// Shared by every value lambda that goes through GetFixedUnitFormattedValue; the unit text
        /// is appended by that method, not by the converter.
        /// </summary>
        private ValueConverter _noUnitValueConverter;
        /// <summary>
        /// Used only for the Hz form of the frequency error; its output is returned without any
        /// unit being appended.
        /// </summary>
        private ValueConverter _frequencyValueConverter;

        public EdgeMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, string resultName, Func<string> windowTitleFunc, TraceDataType traceData, TraceFormatType traceFormat, bool isCascadingResultMenu = true)
            : base(viewData, parent, locator, serviceContext, traceData, traceFormat, isCascadingResultMenu)
        {
            this.ResultName = resultName;

            this._noUnitValueConverter = new NumericConverter(Units.NoUnits, 2);
            this._frequencyValueConverter = new NumericConverter(new Units("Hz,kHz,mHz,µHz"), 2);

            // Initialize runs before the window title, the name and any Data lookups below.
            Initialize();

            // The title label is built through GetWindowTitle from the caller's function, while
            // Name below uses that function directly.
            WindowTitle.LabelFunc = () => GetWindowTitle(windowTitleFunc);

            base.Name.GetFunction = windowTitleFunc;

            // Read on every refresh of the frequency-error entry to choose between the ppm and Hz
            // results.
            IEnumParameter freqErrUnit = Data.SafeGet<IEnumParameter>("FreqErrorTestUnit");

            // These locals are captured by the GetFunction lambdas below, so each parameter's
            // Value is read when the entry is displayed, not once here.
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
            IDoubleParameter amptdDroop = Data.SafeGet<IDoubleParameter>("ResDroopRate");
            IDoubleParameter evm95Percent = Data.SafeGet<IDoubleParameter>("Res95PercentEvm");


            AddValue(new ResultValueEx("TxPower") { GetFunction = () => GetFixedUnitFormattedValue(txPower.Value, "dBm") });
            AddValue(new ResultValueEx("RmsEvm") { GetFunction = () => GetFixedUnitFormattedValue(rmsEvm.Value, "%rms") });
            AddValue(new ResultValueEx("PeakEvm") { GetFunction = () => GetFixedUnitFormattedValue(pkEvm.Value, "%pk") });
            AddValue(new ResultValueEx("RmsMagError") { GetFunction = () => GetFixedUnitFormattedValue(rmsMagErr.Value, "%rms") });
            AddValue(new ResultValueEx("PeakMagError") { GetFunction = () => GetFixedUnitFormattedValue(pkMagErr.Value, "%pk") });
            AddValue(new ResultValueEx("RmsPhaseError") { GetFunction = () => GetFixedUnitFormattedValue(rmsPhaseErr.Value, "°rms") });
            AddValue(new ResultValueEx("PeakPhaseError") { GetFunction = () => GetFixedUnitFormattedValue(pkPhaseErr.Value, "°pk") });
            // The unit is chosen on each read. If FreqErrorTestUnit equals HertzPpm.Ppm, the ppm
            // result is shown as converter text followed by " ppm". Otherwise the Hz result goes
            // through the frequency converter.
            AddValue(new ResultValueEx("FreqError") { GetFunction = () => freqErrUnit.Value.Equals(HertzPpm.Ppm) ? GetFixedUnitFormattedValue(freqErrInPpm.Value, "ppm") : GetFrequencyFormattedValue(freqErrInHz.Value) });
            AddValue(new ResultValueEx("IqOffset") { GetFunction = () => GetFixedUnitFormattedValue(iqOffset.Value, "dB") });
            AddValue(new ResultValueEx("QuadError") { GetFunction = () => GetFixedUnitFormattedValue(quadErr.Value, "°") });
            AddValue(new ResultValueEx("GainImb") { GetFunction = () => GetFixedUnitFormattedValue(gainErr.Value, "dB") });
            // Unlike the entries above, these go through AdjustValue with an explicit format and
            // have no space before the unit. 95% EVM uses "F4" and amplitude droop uses "F2".
            AddValue(new ResultValueEx("Evm95Percent") { GetFunction = () => GetFixedUnitShortFormattedValue(evm95Percent.Value, "%", "F4") });
            AddValue(new ResultValueEx("AmptdDroop") { GetFunction = () => GetFixedUnitShortFormattedValue(amptdDroop.Value, "dB/sym", "F2") });

            // The "…Label" entries only supply text. Some call resource methods and others build
            // their text in a lambda, such as "Freq" plus a space plus the error word.
            AddValue(new LocalLabel("EvmLabel") { LabelFunc = () => SoftpanelResources.EVM });
            AddValue(new LocalLabel("MagErrorLabel") { LabelFunc = SoftpanelResources.Methods.MagError });
            AddValue(new LocalLabel("PhaseErrorLabel") { LabelFunc = SoftpanelResources.Methods.PhaseError });
            AddValue(new LocalLabel("TxPowerLabel") { LabelFunc = SoftpanelResources.Methods.TxPower });
            AddValue(new LocalLabel("FreqErrorLabel") { LabelFunc = () => SoftpanelResources.Freq + " " + SoftpanelResources.ErrorLc });
            AddValue(new LocalLabel("IqOffsetLabel") { LabelFunc = SoftpanelResources.Methods.IQOffset });
            AddValue(new LocalLabel("QuadErrorLabel") { LabelFunc = SoftpanelResources.Methods.QuadError });
            AddValue(new LocalLabel("GainImbLabel") { LabelFunc = SoftpanelResources.Methods.GainImb });
            AddValue(new LocalLabel("Evm95PercentLabel") { LabelFunc = () => "95% EVM" });
            AddValue(new LocalLabel("AmptdDroopLabel") { LabelFunc = (SoftpanelResources.Methods.AmpDroop) });

            BooleanParameter isEvmPassParameter = Data.SafeGet<BooleanParameter>("IsRmsEvmAvgPass");
            // The value is the constant "F". Whether it appears depends only on the modifier
            // below.
            var isEvmPassValue = new ResultValueEx("IsEvmPass") { GetFunction = () => { return "F"; } };
            // Hides the marker while IsRmsEvmAvgPass is true and shows it when false. The
            // parameter is also handed to the modifier alongside the lambda.
            isEvmPassValue.Modifier = new ValueModifier<ResultValueEx>(value => { value.IsVisible = !isEvmPassParameter.Value; }, isEvmPassParameter);
            // The red fill is the failure cue that the visible "F" carries.
            isEvmPassValue.StyleFunc = FilledColorMethods.Red;
            AddValue(isEvmPassValue);

            BooleanParameter isTxPowerPassParameter = Data.SafeGet<BooleanParameter>("IsTxPowerAvgPass");
            var isTxPowerPassValue = new ResultValueEx("IsTxPowerPass") { GetFunction = () => { return "F"; } };
            // Same rule as the EVM marker, driven by IsTxPowerAvgPass.
            isTxPowerPassValue.Modifier = new ValueModifier<ResultValueEx>(value => { value.IsVisible = !isTxPowerPassParameter.Value; }, isTxPowerPassParameter);
            isTxPowerPassValue.StyleFunc = FilledColorMethods.Red;
            AddValue(isTxPowerPassValue);

            BooleanParameter isFreqErrorPassParameter = Data.SafeGet<BooleanParameter>("IsFreqErrorAvgPass");
            var isFreqErrorPassValue = new ResultValueEx("IsFreqErrorPass") { GetFunction = () => { return "F"; } };
            // Same rule again, driven by IsFreqErrorAvgPass.
            isFreqErrorPassValue.Modifier = new ValueModifier<ResultValueEx>(value => { value.IsVisible = !isFreqErrorPassParameter.Value; }, isFreqErrorPassParameter);
            isFreqErrorPassValue.StyleFunc = FilledColorMethods.Red;
            AddValue(isFreqErrorPassValue);
        }

        /// <summary>
        /// The format string is passed straight to DDemodDisplayUtils.AdjustValue and defaults to
        /// "F2". Only NaN maps to "---"; infinities still reach AdjustValue.
        /// </summary>
        private string GetFixedUnitShortFormattedValue(double value, string unit, string format = "F2")
        {
            if (double.IsNaN(value))
            {
                return "---";
            }

            // The unit is glued on with no space, e.g. AdjustValue(x, "F4") + "%".
            return DDemodDisplayUtils.AdjustValue(value, format) + unit;
        }

        /// <summary>
        /// Formats through the no-unit converter and then adds a space and the unit. For example, a
        /// value with unit "dB" yields the converter's text + " dB".
        /// </summary>
        private string GetFixedUnitFormattedValue(double value, string unit)
        {
            if (double.IsNaN(value))
            {
                return "---";
            }
            return _noUnitValueConverter.ConvertToString(value) + " " + unit;
        }

        private string GetFrequencyFormattedValue(double value)
        {
            if (double.IsNaN(value))
            {
                return "---";
            }
            // The frequency converter is built with its own unit list, so nothing is appended
            // here.
            return _frequencyValueConverter.ConvertToString(value);
        }
    }
}
