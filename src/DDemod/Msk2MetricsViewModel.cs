/*
 * Builds the result-table view model for a set of demodulation metrics. The constructor looks up
 * named parameters in Data and registers result values whose getters format each parameter's
 * current value when called. It also registers the row labels, plus three indicators that show
 * only when a pass flag is false. The three private formatters share the two converter fields at
 * the end of the class and all turn NaN into "---".
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.DDemod;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common;
using Locator = Keysight.XFramework.Common.Locator;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    [View(typeof(Msk2MetricsView))]
    public class Msk2MetricsViewModel : DDemodMetricsResultViewModelBase
    {
        /// <summary>
        /// ResultName is set and Initialize is called before the title, name and values are wired
        /// up. The window title and Name both defer to windowTitleFunc, so they follow whatever it
        /// returns at display time.
        /// </summary>
        public Msk2MetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, string resultName, Func<string> windowTitleFunc, TraceDataType traceData, TraceFormatType traceFormat, bool isCascadingResultMenu = true)
            : base(viewData, parent, locator, serviceContext, traceData, traceFormat, isCascadingResultMenu)
        {
            ResultName = resultName;
            Initialize();
            WindowTitle.LabelFunc = (() => GetWindowTitle(windowTitleFunc));
            Name.GetFunction = windowTitleFunc;

            // Each parameter is looked up once here and captured by the getters below. The getters
            // read .Value on every call, so the table tracks later changes without the lookups
            // being repeated.
            var freqErrUnit = Data.SafeGet<IEnumParameter>("FreqErrorTestUnit");

            var rmsEvm = Data.SafeGet<IDoubleParameter>("ResRmsEvm");
            var pkEvm = Data.SafeGet<IDoubleParameter>("ResPkEvm");
            var rmsMagErr = Data.SafeGet<IDoubleParameter>("ResRmsMagErr");
            var pkMagErr = Data.SafeGet<IDoubleParameter>("ResPkMagErr");
            var rmsPhaseErr = Data.SafeGet<IDoubleParameter>("ResRmsPhaseErr");
            var pkPhaseErr = Data.SafeGet<IDoubleParameter>("ResPkPhaseErr");
            var freqErrInHz = Data.SafeGet<IDoubleParameter>("ResFreqErrInHz");
            var freqErrInPpm = Data.SafeGet<IDoubleParameter>("ResFreqErrInPpm");
            var quadErr = Data.SafeGet<IDoubleParameter>("ResQuadErr");
            var iqOffset = Data.SafeGet<IDoubleParameter>("ResIqOffset");
            var gainErr = Data.SafeGet<IDoubleParameter>("ResGainImb");
            var txPower = Data.SafeGet<IDoubleParameter>("ResTxPower");

            // These pass flags are not displayed as values. They drive the visibility of the three
            // indicators registered at the end of the constructor.
            var isEvmPassParameter = Data.SafeGet<BooleanParameter>("IsRmsEvmAvgPass");
            var isTxPowerPassParameter = Data.SafeGet<BooleanParameter>("IsTxPowerAvgPass");
            var isFreqErrorPassParameter = Data.SafeGet<BooleanParameter>("IsFreqErrorAvgPass");
            var droopRate = Data.SafeGet<IDoubleParameter>("ResDroopRate");

            // Most metrics go through GetFixedUnitFormattedValue, which adds the literal unit
            // after a space regardless of magnitude.
            AddValue(new ResultValueEx("TxPower")
            {
                GetFunction = () => GetFixedUnitFormattedValue(txPower.Value, "dBm"),
            });

            AddValue(new ResultValueEx("RmsEvm")
            {
                GetFunction = () => GetFixedUnitFormattedValue(rmsEvm.Value, "%rms"),
            });

            AddValue(new ResultValueEx("PeakEvm")
            {
                GetFunction = () => GetFixedUnitFormattedValue(pkEvm.Value, "%pk"),
            });

            AddValue(new ResultValueEx("RmsMagError")
            {
                GetFunction = () => GetFixedUnitFormattedValue(rmsMagErr.Value, "%rms"),
            });

            AddValue(new ResultValueEx("PeakMagError")
            {
                GetFunction = () => GetFixedUnitFormattedValue(pkMagErr.Value, "%pk"),
            });

            AddValue(new ResultValueEx("RmsPhaseError")
            {
                GetFunction = () => GetFixedUnitFormattedValue(rmsPhaseErr.Value, "°rms"),
            });

            AddValue(new ResultValueEx("PeakPhaseError")
            {

                GetFunction = () => GetFixedUnitFormattedValue(pkPhaseErr.Value, "°pk"),
            });

            // The unit parameter is checked on every refresh. When it equals HertzPpm.Ppm,
            // freqErrInPpm is shown as, for example, "1.5 ppm". Otherwise freqErrInHz goes to the
            // frequency converter, which chooses its own prefixed unit. The other of the two
            // values is ignored.
            AddValue(new ResultValueEx("FreqError")
            {
                GetFunction = () => freqErrUnit.Value.Equals(HertzPpm.Ppm)
                                       ? GetFixedUnitFormattedValue(freqErrInPpm.Value, "ppm")
                                       : GetFrequencyFormattedValue(freqErrInHz.Value),
            });

            AddValue(new ResultValueEx("IqOffset")
            {
                GetFunction = () => GetFixedUnitFormattedValue(iqOffset.Value, "dB"),
            });

            // Droop alone uses the short formatter, which joins the unit with no space, for
            // example "0.01dB/sym".
            AddValue(new ResultValueEx("AmptdDroop")
            {
                GetFunction = () => GetFixedUnitShortFormattedValue(droopRate.Value, "dB/sym")
            });

            AddValue(new ResultValueEx("QuadError")
            {
                GetFunction = () => GetFixedUnitFormattedValue(quadErr.Value, "°"),
            });

            AddValue(new ResultValueEx("GainImb")
            {
                GetFunction = () => GetFixedUnitFormattedValue(gainErr.Value, "dB"),
            });

            // Label getters are either existing resource methods or lambdas. EVM and the
            // frequency-error label are lambdas, so both are re-read from resources on each call;
            // the frequency-error label joins two resource strings with a space.
            AddValue(new LocalLabel("TxPowerLabel")
            {
                LabelFunc = SoftpanelResources.Methods.TxPower
            });
            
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
            AddValue(new LocalLabel("FreqErrorLabel")
            {
                LabelFunc = () => SoftpanelResources.Freq + " " + SoftpanelResources.ErrorLc
            });
            AddValue(new LocalLabel("IqOffsetLabel")
            {
                LabelFunc = SoftpanelResources.Methods.IQOffset
            });
            AddValue(new LocalLabel("AmptdDroopLabel")
            {
                LabelFunc = SoftpanelResources.Methods.AmpDroop
            });
            AddValue(new LocalLabel("QuadErrorLabel")
            {
                LabelFunc = SoftpanelResources.Methods.QuadError
            });
            AddValue(new LocalLabel("GainImbLabel")
            {
                LabelFunc = SoftpanelResources.Methods.GainImb
            });

            // The indicator text is the fixed string "F" with a red fill style. The modifier sets
            // IsVisible to the inverse of the flag, and the flag parameter is handed to the
            // modifier along with it. The single variable is reassigned for each indicator, but
            // each instance is added before the next one is created.
            var value = new ResultValueEx("IsEvmPass") { GetFunction = () => "F" };
            value.Modifier = new ValueModifier<ResultValueEx>(v => v.IsVisible = !isEvmPassParameter.Value, isEvmPassParameter);
            value.StyleFunc = FilledColorMethods.Red;
            AddValue(value);

            value = new ResultValueEx("IsTxPowerPass") { GetFunction = () => "F" };
            value.Modifier = new ValueModifier<ResultValueEx>(v => v.IsVisible = !isTxPowerPassParameter.Value, isTxPowerPassParameter);
            value.StyleFunc = FilledColorMethods.Red;
            AddValue(value);

            value = new ResultValueEx("IsFreqErrorPass") { GetFunction = () => "F" };
            value.Modifier = new ValueModifier<ResultValueEx>(v => v.IsVisible = !isFreqErrorPassParameter.Value, isFreqErrorPassParameter);
            value.StyleFunc = FilledColorMethods.Red;
            AddValue(value);
        }

        /// <summary>
        /// NaN gives "---". Otherwise DDemodDisplayUtils.AdjustValue formats the value with "F2"
        /// and the unit is appended directly.
        /// </summary>
        private string GetFixedUnitShortFormattedValue(double value, string unit)
        {
            if(double.IsNaN(value))
            {
                return "---";
            }
            return DDemodDisplayUtils.AdjustValue(value, "F2") + unit;
        }
        /// <summary>
        /// NaN gives "---". Otherwise the unitless converter formats the number using the default
        /// ValueConverterCulture, and a space and the unit are appended.
        /// </summary>
        private string GetFixedUnitFormattedValue(double value, string unit)
        {
            if (double.IsNaN(value))
            {
                return "---";
            }
            return _noUnitValueConverter.ConvertToString(value, default(ValueConverterCulture), null) + " " + unit;
        }

        /// <summary>
        /// Unlike the fixed-unit formatter, this appends nothing. The unit text comes entirely from
        /// the converter's unit list.
        /// </summary>
        private string GetFrequencyFormattedValue(double value)
        {
            if (double.IsNaN(value))
            {
                return "---";
            }
            return _frequencyValueConverter.ConvertToString(value, default(ValueConverterCulture), null);
        }

        /// <summary>
        /// Both converters are created per instance and shared by every getter registered in the
        /// constructor. The frequency converter is given the unit list "Hz,kHz,mHz,µHz".
        /// </summary>
        ValueConverter _noUnitValueConverter = new NumericConverter(Units.NoUnits, 2);
        ValueConverter _frequencyValueConverter = new NumericConverter(new Units("Hz,kHz,mHz,µHz"), 2);
    }
}
