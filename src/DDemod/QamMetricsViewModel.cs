/*
 * Builds the view model for a QAM metrics display as a fixed set of named entries: formatted
 * measurement values, localized labels and three pass/fail markers. The constructor looks up each
 * data parameter by name once and captures the parameter objects in lambdas, so every read formats
 * whatever value the parameter holds at that moment. Not-a-number results show as "---" through
 * two private helpers. The two converters must be created before any entry is read, because both
 * helpers use them.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.DDemod
{
    using System;
    using System.Runtime.CompilerServices;
    using Keysight.XFramework;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Keysight.XFramework.Presentation.InterPlugin;

    using Agilent.SA.Application.ResourceCatalog;
    using Xsa.Presentation.Common;
    using Keysight.SA.Data;
    using Agilent.SA.Measurements.DDemod;

    /// <summary>
    /// View model for the DDemodMetrics trace
    /// </summary>
    [View(typeof(QamMetricsView))]
    public class QamMetricsViewModel : DDemodMetricsResultViewModelBase
    {
        /// <summary>
        /// Shared by every entry that prints a number followed by a literal unit suffix appended by
        /// GetFixedUnitFormattedValue.
        /// </summary>
        ValueConverter _noUnitValueConverter;
        /// <summary>
        /// Used only for frequency error in hertz; it is built with its own unit list, so no suffix
        /// is appended to its output.
        /// </summary>
        ValueConverter _frequencyValueConverter;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewData">The view data</param>
        /// <param name="parent">The parent view model</param>
        /// <param name="locator">The locator</param>
        /// <param name="serviceContext">The service context</param>
        /// <param name="resultName">The result trace name</param>
        /// <param name="windowTitleFunc">Callback to retrieve the window title</param>
        /// <param name="traceData">The trace data opbject</param>
        /// <param name="traceFormat">The trace format object</param>
        /// <param name="isCascadingResultMenu">Flag to indicate whether the trace is part of cascading menu.</param>
        public QamMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, string resultName, Func<string> windowTitleFunc, TraceDataType traceData, TraceFormatType traceFormat, bool isCascadingResultMenu = true)
            : base(viewData, parent, locator, serviceContext, traceData, traceFormat, isCascadingResultMenu)
        {
            // Assigned before any lambda below is created, so the helpers never read an unset
            // converter.
            _noUnitValueConverter = new NumericConverter(Units.NoUnits, 2);
            _frequencyValueConverter = new NumericConverter(new Units("Hz,kHz,mHz,µHz"), 2);

            ResultName = resultName;

            Initialize();

            // The title is computed on each request by passing the callback through
            // GetWindowTitle, while Name uses the raw callback unchanged.
            WindowTitle.LabelFunc = () => GetWindowTitle(windowTitleFunc);
            Name.GetFunction = windowTitleFunc;

            // These lookups run once; the lambdas below hold the parameter objects rather than
            // copies of their values, so later reads see updated results.
            IEnumParameter freqErrUnit = Data.SafeGet<IEnumParameter>("FreqErrorTestUnit");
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

            // Each entry pairs a key with a formatter. For example, a NaN power gives "---"; any
            // other value gives the converter's text, a space, then "dBm".
            AddValue(new ResultValueEx("TxPower")
            {
                GetFunction = () => GetFixedUnitFormattedValue(txPower.Value, "dBm")
            });

            AddValue(new ResultValueEx("RmsEvm")
            {
                GetFunction = () => GetFixedUnitFormattedValue(rmsEvm.Value, "%rms")
            });
            AddValue(new ResultValueEx("PeakEvm")
            {
                GetFunction = () =>  GetFixedUnitFormattedValue(pkEvm.Value, "%pk")
            });
            AddValue(new ResultValueEx("RmsMagError")
            {
                GetFunction = () => GetFixedUnitFormattedValue(rmsMagErr.Value, "%rms")
            });
            AddValue(new ResultValueEx("PeakMagError")
            {
                GetFunction = () => GetFixedUnitFormattedValue(pkMagErr.Value, "%pk")
            });
            AddValue(new ResultValueEx("RmsPhaseError")
            {
                GetFunction = () => GetFixedUnitFormattedValue(rmsPhaseErr.Value, "°rms")
            });
            AddValue(new ResultValueEx("PeakPhaseError")
            {
                GetFunction = () => GetFixedUnitFormattedValue(pkPhaseErr.Value, "°pk")
            });
            // The unit is chosen on every read, not at construction. If freqErrUnit equals
            // HertzPpm.Ppm, the ppm parameter is shown with a "ppm" suffix; any other value uses
            // the hertz parameter through the frequency converter. The parameter not selected is
            // ignored for that read.
            AddValue(new ResultValueEx("FreqError")
            {
                GetFunction = () =>
                    (freqErrUnit.Value.Equals(HertzPpm.Ppm))
                        ? GetFixedUnitFormattedValue(freqErrInPpm.Value, "ppm")
                        : GetFrequencyFormattedValue(freqErrInHz.Value)
            });

            AddValue(new ResultValueEx("SNR")
            {
                GetFunction = () => GetFixedUnitFormattedValue(snr.Value, "dB")
            });

            AddValue(new ResultValueEx("IqOffset")
            {
                GetFunction = () => GetFixedUnitFormattedValue(iqOffset.Value, "dB")
            });

            AddValue(new ResultValueEx("QuadError")
            {
                GetFunction = () => GetFixedUnitFormattedValue(quadErr.Value, "°")
            });

            AddValue(new ResultValueEx("GainImb")
            {
                GetFunction = () => GetFixedUnitFormattedValue(gainErr.Value, "dB")
            });

            // Label entries supply display text from resources. Some wrap a resource property in a
            // lambda; others pass a method from SoftpanelResources.Methods directly as the label
            // function.
            AddValue(new LocalLabel("EvmLabel")
            {
                LabelFunc = () => SoftpanelResources.EVM
            });

            AddValue(new LocalLabel("MagErrorLabel")
            {
                LabelFunc = SoftpanelResources.Methods.MagError
            });

            AddValue(new LocalLabel("PhaseErrorLabel")
            {
                LabelFunc = SoftpanelResources.Methods.PhaseError
            });

            AddValue(new LocalLabel("TxPowerLabel")
            {
                LabelFunc = SoftpanelResources.Methods.TxPower
            });

            // Built from two separate resources joined by a single space.
            AddValue(new LocalLabel("FreqErrorLabel")
            {
                LabelFunc = () =>
                    SoftpanelResources.Freq + " " + SoftpanelResources.ErrorLc
            });

            AddValue(new LocalLabel("SnrLabel")
            {
                LabelFunc = SoftpanelResources.Methods.SnrMer
            });

            AddValue(new LocalLabel("IqOffsetLabel")
            {
                LabelFunc = SoftpanelResources.Methods.IQOffset
            });

            AddValue(new LocalLabel("QuadErrorLabel")
            {
                LabelFunc = SoftpanelResources.Methods.QuadError
            });

            AddValue(new LocalLabel("GainImbLabel")
            {
                LabelFunc = SoftpanelResources.Methods.GainImb
            });

            // Each marker always shows "F" in red. Only its visibility changes, and that follows
            // the matching boolean parameter.
            BooleanParameter isEvmPassParameter = Data.SafeGet<BooleanParameter>("IsRmsEvmAvgPass");
            ResultValueEx isEvmPass = new ResultValueEx("IsEvmPass")
            {
                GetFunction = () => "F",
                StyleFunc = () => FilledColorMethods.Red()
            };
            // The action sets IsVisible to the negation of the parameter, so the marker appears
            // only when the parameter is false and is hidden when it is true.
            isEvmPass.Modifier = new ValueModifier<ResultValueEx>((value) => { value.IsVisible = !isEvmPassParameter.Value; }, isEvmPassParameter);
            AddValue(isEvmPass);

            // Follows the same pattern as the EVM marker, driven by the Tx power pass parameter.
            BooleanParameter isTxPowerPassParameter = Data.SafeGet<BooleanParameter>("IsTxPowerAvgPass");
            ResultValueEx isTxPowerPass = new ResultValueEx("IsTxPowerPass")
            {
                GetFunction = () => "F",
                StyleFunc = () => FilledColorMethods.Red()
            };
            isTxPowerPass.Modifier = new ValueModifier<ResultValueEx>((value) => { value.IsVisible = !isTxPowerPassParameter.Value; }, isTxPowerPassParameter);
            AddValue(isTxPowerPass);

            // Follows the same pattern, driven by the frequency error pass parameter.
            BooleanParameter isFreqErrorPassParameter = Data.SafeGet<BooleanParameter>("IsFreqErrorAvgPass");
            ResultValueEx isFreqErrorPass = new ResultValueEx("IsFreqErrorPass")
            {
                GetFunction = () => "F",
                StyleFunc = () => FilledColorMethods.Red()
            };
            isFreqErrorPass.Modifier = new ValueModifier<ResultValueEx>((value) => { value.IsVisible = !isFreqErrorPassParameter.Value; }, isFreqErrorPassParameter);
            AddValue(isFreqErrorPass);
        }

        /// <summary>
        /// NaN is the only value replaced by the "---" placeholder. Infinities and every other
        /// double go to the unitless converter, and the unit text is appended after a space.
        /// </summary>
        private string GetFixedUnitFormattedValue(double value, string unit)
        {
            if (Double.IsNaN(value))
            {
                return "---";
            }
            return _noUnitValueConverter.ConvertToString(value) + " " + unit;
        }

        /// <summary>
        /// Uses the same NaN rule as the fixed-unit helper. Otherwise the frequency converter
        /// supplies the number and its unit, so nothing is appended here.
        /// </summary>
        private string GetFrequencyFormattedValue(double value)
        {
            if (Double.IsNaN(value))
            {
                return "---";
            }
            return _frequencyValueConverter.ConvertToString(value);
        }
    }
}
