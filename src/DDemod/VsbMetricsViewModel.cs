/*
 * Shows the VSB demodulation metrics table: power, EVM, magnitude and phase error, SNR, frequency
 * error and pilot level. Each named result parameter is looked up once in the constructor. Every
 * displayed value is a getter that formats the parameter's current value when asked, and shows
 * "---" for NaN. Frequency error is shown in ppm or Hz according to a unit parameter. Three red
 * "F" marks each appear only when their pass flag is false.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.DDemod;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common;
using Xsa.Presentation.DDemod;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    /// <summary>
    /// VSB Metrics View Model
    /// </summary>
    [View(typeof(VsbMetricsView))]
    public class VsbMetricsViewModel : DDemodMetricsResultViewModelBase
    {
        /// <summary>
        /// Formats plain numbers with 2 as its precision argument; the unit text is appended
        /// separately by GetFixedUnitFormattedValue.
        /// </summary>
        private ValueConverter _noUnitValueConverter = new NumericConverter(Units.NoUnits, 2);
        /// <summary>
        /// Formats frequency error with the listed frequency unit set and 2 as precision, so no
        /// unit is appended afterwards.
        /// </summary>
        private ValueConverter _frequencyValueConverter = new NumericConverter(new Units("Hz,kHz,mHz,µHz"), 2);

        public VsbMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator,
            ServiceContext serviceContext, string resultName, Func<string> windowTitleFunc, TraceDataType traceData, TraceFormatType traceFormat, bool isCascadingResultMenu = true)
            : base(viewData, parent, locator, serviceContext, traceData, traceFormat, isCascadingResultMenu)
        {
            base.ResultName = resultName;
            this.Initialize();

            this.WindowTitle.LabelFunc = () => this.GetWindowTitle(windowTitleFunc);
            this.Name.GetFunction = windowTitleFunc;

            // These references are captured by the getters below, which read .Value on every
            // refresh instead of repeating the lookup.
            var freqErrUnit = this.Data.SafeGet<IEnumParameter>("FreqErrorTestUnit");
            var rmsEvm = this.Data.SafeGet<IDoubleParameter>("ResRmsEvm");
            var pkEvm = this.Data.SafeGet<IDoubleParameter>("ResPkEvm");
            var rmsMagErr = this.Data.SafeGet<IDoubleParameter>("ResRmsMagErr");
            var pkMagErr = this.Data.SafeGet<IDoubleParameter>("ResPkMagErr");
            var rmsPhaseErr = this.Data.SafeGet<IDoubleParameter>("ResRmsPhaseErr");
            var pkPhaseErr = this.Data.SafeGet<IDoubleParameter>("ResPkPhaseErr");
            var freqErrInHz = this.Data.SafeGet<IDoubleParameter>("ResFreqErrInHz");
            var freqErrInPpm = this.Data.SafeGet<IDoubleParameter>("ResFreqErrInPpm");
            var txPower = this.Data.SafeGet<IDoubleParameter>("ResTxPower");
            var snr = this.Data.SafeGet<IDoubleParameter>("ResSNR");
            var pilotLevel = this.Data.SafeGet<IDoubleParameter>("ResPilotLevel");

            this.AddValue(new ResultValueEx("TxPower") { GetFunction = () => GetFixedUnitFormattedValue(txPower.Value, "dBm") });
            this.AddValue(new ResultValueEx("RmsEvm") { GetFunction = () => GetFixedUnitFormattedValue(rmsEvm.Value, "%rms") });
            this.AddValue(new ResultValueEx("PeakEvm") { GetFunction = () => GetFixedUnitFormattedValue(pkEvm.Value, "%pk") });
            this.AddValue(new ResultValueEx("RmsMagError") { GetFunction = () => GetFixedUnitFormattedValue(rmsMagErr.Value, "%rms") });
            this.AddValue(new ResultValueEx("PeakMagError") { GetFunction = () => GetFixedUnitFormattedValue(pkMagErr.Value, "%pk") });
            this.AddValue(new ResultValueEx("RmsPhaseError") { GetFunction = () => GetFixedUnitFormattedValue(rmsPhaseErr.Value, "°rms") });
            this.AddValue(new ResultValueEx("PeakPhaseError") { GetFunction = () => GetFixedUnitFormattedValue(pkPhaseErr.Value, "°pk") });
            this.AddValue(new ResultValueEx("SNR") { GetFunction = () => GetFixedUnitFormattedValue(snr.Value, "dB") });

            // When the unit parameter equals HertzPpm.Ppm, the ppm result is shown with a fixed
            // "ppm" suffix; otherwise the Hz result is shown through the frequency converter.
            this.AddValue(new ResultValueEx("FreqError") { GetFunction = () => 
                freqErrUnit.Value.Equals(HertzPpm.Ppm) 
                    ? GetFixedUnitFormattedValue(freqErrInPpm.Value, "ppm") 
                    : GetFrequencyFormattedValue(freqErrInHz.Value)
            });
            this.AddValue(new ResultValueEx("PilotLevel") { GetFunction = () => GetFixedUnitFormattedValue(pilotLevel.Value, "dB") });

            
            this.AddValue(new LocalLabel("EvmLabel") { LabelFunc = () => SoftpanelResources.EVM });
            this.AddValue(new LocalLabel("MagErrorLabel") { LabelFunc = SoftpanelResources.Methods.MagError });
            this.AddValue(new LocalLabel("PhaseErrorLabel") { LabelFunc = SoftpanelResources.Methods.PhaseError });
            this.AddValue(new LocalLabel("TxPowerLabel") { LabelFunc = SoftpanelResources.Methods.TxPower });
            this.AddValue(new LocalLabel("SnrLabel") { LabelFunc = SoftpanelResources.Methods.SnrMer });
            this.AddValue(new LocalLabel("FreqErrorLabel") { LabelFunc = () => SoftpanelResources.Freq + " " +  SoftpanelResources.ErrorLc });
            // Unlike the other labels, this text is a literal rather than a resource string.
            this.AddValue(new LocalLabel("PilotLevelLabel") { LabelFunc = () => "Pilot Level" });

            // The mark always reads "F"; the modifier is tied to the pass flag and shows the mark
            // only while the flag is false.
            BooleanParameter isEvmPassParameter = this.Data.SafeGet<BooleanParameter>("IsRmsEvmAvgPass");
            this.AddValue(new ResultValueEx("IsEvmPass")
            {
                GetFunction = () => "F",
                Modifier = new ValueModifier<ResultValueEx>(value => value.IsVisible = !isEvmPassParameter.Value, isEvmPassParameter),
                StyleFunc = FilledColorMethods.Red,
            });

            BooleanParameter isTxPowerPassParameter = this.Data.SafeGet<BooleanParameter>("IsTxPowerAvgPass");
            this.AddValue(new ResultValueEx("IsTxPowerPass")
            {
                GetFunction = () => "F",
                Modifier = new ValueModifier<ResultValueEx>(value => value.IsVisible = !isTxPowerPassParameter.Value, isTxPowerPassParameter),
                StyleFunc = FilledColorMethods.Red,
            });

            BooleanParameter isFreqErrorPassParameter = this.Data.SafeGet<BooleanParameter>("IsFreqErrorAvgPass");
            this.AddValue(new ResultValueEx("IsFreqErrorPass")
            {
                GetFunction = () => "F",
                Modifier = new ValueModifier<ResultValueEx>(value => value.IsVisible = !isFreqErrorPassParameter.Value, isFreqErrorPassParameter),
                StyleFunc = FilledColorMethods.Red,
            });
        }
        /// <summary>
        /// Example: NaN gives "---" with no unit, while any other value gives the converter's text,
        /// a space and the unit, such as "... dBm".
        /// </summary>
        private string GetFixedUnitFormattedValue(double value, string unit)
        {
            return double.IsNaN(value)
                       ? "---"
                       : _noUnitValueConverter.ConvertToString(value) + " " + unit;
        }
        /// <summary>
        /// NaN gives "---"; otherwise the converter's output is returned as is, including its own
        /// unit.
        /// </summary>
        private string GetFrequencyFormattedValue(double value)
        {
            return double.IsNaN(value)
                       ? "---"
                       : _frequencyValueConverter.ConvertToString(value);
        }
    }
}
