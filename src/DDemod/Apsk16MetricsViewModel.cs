/*
 * Builds the data behind a modulation-quality metrics panel by pulling named result parameters
 * from Data and turning each into a display string on demand. Each displayed value and label is a
 * lambda that reads the parameter's current value whenever the view asks, rather than copying it
 * at construction. Numbers are formatted in one of two ways: with a fixed unit text appended after
 * a unit-less conversion, or through a frequency converter that supplies its own unit. A NaN value
 * always shows as "---". Three red "F" markers appear only while their pass parameter reads false.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.Measurements.DDemod;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    [View(typeof(Apsk16MetricsView))]
    public class Apsk16MetricsViewModel : DDemodMetricsResultViewModelBase
    {
        /// <summary>
        /// Produces only the number. GetFixedUnitFormattedValue adds a space and the unit text
        /// itself.
        /// </summary>
        private readonly ValueConverter _noUnitValueConverter;
        /// <summary>
        /// Given a list of frequency units so it can pick the unit on its own.
        /// GetFrequencyFormattedValue therefore appends no suffix.
        /// </summary>
        private readonly ValueConverter _frequencyValueConverter;

        public Apsk16MetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator,
        ServiceContext serviceContext, string resultName, Func<string> windowTitleFunc, TraceDataType traceData,
        TraceFormatType traceFormat, bool isCascadingResultMenu = true)
        : base(viewData, parent, locator, serviceContext, traceData, traceFormat, isCascadingResultMenu)
        {
            _noUnitValueConverter = new NumericConverter(Units.NoUnits, 2);
            _frequencyValueConverter = new NumericConverter(new Units("Hz,kHz,mHz,\u00B5Hz"), 2);

            ResultName = resultName;
            Initialize();

            // The title is worked out again each time the label is read, through the base class
            // and the caller's windowTitleFunc. The same func also supplies Name below.
            WindowTitle.LabelFunc = () => base.GetWindowTitle(windowTitleFunc);

            Name.GetFunction = windowTitleFunc;
            // Read inside the FreqError getter on every evaluation, so changing the unit setting
            // changes the display without rebuilding this model.
            IEnumParameter freqErrUnit = Data.SafeGet<IEnumParameter>("FreqErrorTestUnit");

            // These parameter objects are captured by the getters below. Only their references are
            // taken here; their Value is read each time a getter runs.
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
            IDoubleParameter snr = Data.SafeGet<IDoubleParameter>("ResSNR");

            // Each result pairs one parameter with a fixed unit string. For example, a TxPower of
            // NaN shows as "---" instead of a number followed by "dBm".
            this.AddValue(new ResultValueEx("TxPower") { GetFunction = () => GetFixedUnitFormattedValue(txPower.Value, "dBm") });

            this.AddValue(new ResultValueEx("RmsEvm") { GetFunction = () => GetFixedUnitFormattedValue(rmsEvm.Value, "%rms") });
            this.AddValue(new ResultValueEx("PeakEvm") { GetFunction = () => GetFixedUnitFormattedValue(pkEvm.Value, "%pk") });
            this.AddValue(new ResultValueEx("RmsMagError") { GetFunction = () => GetFixedUnitFormattedValue(rmsMagErr.Value, "%rms") });
            this.AddValue(new ResultValueEx("PeakMagError") { GetFunction = () => GetFixedUnitFormattedValue(pkMagErr.Value, "%pk") });
            this.AddValue(new ResultValueEx("RmsPhaseError") { GetFunction = () => GetFixedUnitFormattedValue(rmsPhaseErr.Value, "\u00B0rms") });
            this.AddValue(new ResultValueEx("PeakPhaseError") { GetFunction = () => GetFixedUnitFormattedValue(pkPhaseErr.Value, "\u00B0pk") });

            // Picks the source by the unit setting. If it equals HertzPpm.Ppm, the ppm parameter
            // is shown with a "ppm" suffix. Any other setting shows the Hz parameter through the
            // frequency converter.
            this.AddValue(new ResultValueEx("FreqError")
            {
                GetFunction = () => (freqErrUnit.Value.Equals(HertzPpm.Ppm) ? GetFixedUnitFormattedValue(freqErrInPpm.Value, "ppm")
                : GetFrequencyFormattedValue(freqErrInHz.Value))
            });

            this.AddValue(new ResultValueEx("IqOffset") { GetFunction = () => GetFixedUnitFormattedValue(iqOffset.Value, "dB") });
            this.AddValue(new ResultValueEx("SNR") { GetFunction = () => GetFixedUnitFormattedValue(snr.Value, "dB") });
            this.AddValue(new ResultValueEx("QuadError") { GetFunction = () => GetFixedUnitFormattedValue(quadErr.Value, "\u00B0") });
            this.AddValue(new ResultValueEx("GainImb") { GetFunction = () => GetFixedUnitFormattedValue(gainErr.Value, "dB") });
            // Label texts are fetched at display time. EVM and SnrMer are wrapped in lambdas,
            // while the Methods entries are passed directly as delegates.
            this.AddValue(new LocalLabel("EvmLabel") { LabelFunc = () => SoftpanelResources.EVM });
            this.AddValue(new LocalLabel("MagErrorLabel") { LabelFunc = SoftpanelResources.Methods.MagError });
            this.AddValue(new LocalLabel("PhaseErrorLabel") { LabelFunc = SoftpanelResources.Methods.PhaseError });
            this.AddValue(new LocalLabel("TxPowerLabel") { LabelFunc = SoftpanelResources.Methods.TxPower });
            this.AddValue(new LocalLabel("FreqErrorLabel")
            {
                LabelFunc = () => SoftpanelResources.Freq + " " + SoftpanelResources.ErrorLc
            });

            this.AddValue(new LocalLabel("IqOffsetLabel") { LabelFunc = SoftpanelResources.Methods.IQOffset });
            this.AddValue(new LocalLabel("SnrLabel") { LabelFunc = () => SoftpanelResources.SnrMer });
            this.AddValue(new LocalLabel("QuadErrorLabel") { LabelFunc = SoftpanelResources.Methods.QuadError });
            this.AddValue(new LocalLabel("GainImbLabel") { LabelFunc = SoftpanelResources.Methods.GainImb });

            // Each pass/fail marker always shows the text "F" with a red fill. The ValueModifier
            // is bound to its Boolean parameter and sets IsVisible to the inverse of it. For
            // example, IsRmsEvmAvgPass false makes the EVM "F" visible, and true hides it.
            BooleanParameter isEvmPassParameter = Data.SafeGet<BooleanParameter>("IsRmsEvmAvgPass");
            this.AddValue(new ResultValueEx("IsEvmPass") { GetFunction = () => "F", Modifier = new ValueModifier<ResultValueEx>((ResultValueEx value) => { value.IsVisible = !isEvmPassParameter.Value; }, isEvmPassParameter), StyleFunc = FilledColorMethods.Red });
            BooleanParameter isTxPowerPassParameter = Data.SafeGet<BooleanParameter>("IsTxPowerAvgPass");
            this.AddValue(new ResultValueEx("IsTxPowerPass") { GetFunction = () => "F", Modifier = new ValueModifier<ResultValueEx>((ResultValueEx value) => { value.IsVisible = !isTxPowerPassParameter.Value; }, isTxPowerPassParameter), StyleFunc = FilledColorMethods.Red });
            BooleanParameter isFreqErrorPassParameter = Data.SafeGet<BooleanParameter>("IsFreqErrorAvgPass");
            this.AddValue(new ResultValueEx("IsFreqErrorPass") { GetFunction = () => "F", Modifier = new ValueModifier<ResultValueEx>((ResultValueEx value) => { value.IsVisible = !isFreqErrorPassParameter.Value; }, isFreqErrorPassParameter), StyleFunc = FilledColorMethods.Red });
        }

        /// <summary>
        /// Checks NaN first so an unavailable result shows the "---" placeholder instead of a
        /// converted NaN. Any other value becomes the converted number, a space and the unit,
        /// giving "&lt;number&gt; dB" for unit "dB".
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
        /// Uses the same NaN placeholder as GetFixedUnitFormattedValue. Other values go through the
        /// frequency converter, which adds the unit itself, so nothing is appended here.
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
