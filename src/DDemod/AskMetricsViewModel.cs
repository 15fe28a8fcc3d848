/*
 * Builds the ASK demodulation metrics panel. The constructor looks up result parameters by name
 * once. It then registers display values whose getter lambdas read those parameters and pass them
 * through one of three formatting helpers. Each helper turns NaN into "---"; otherwise it formats
 * the number with a fixed unit suffix or with converter-chosen units. Fixed-text labels and three
 * red "F" markers are added alongside, and each marker's visibility is tied to a boolean pass
 * parameter.
 */
using System;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Xsa.Presentation.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    [View(typeof(AskMetricsView))]
    public class AskMetricsViewModel : DDemodMetricsResultViewModelBase
    {
        /// <summary>
        /// Formats plain numbers for GetFixedUnitFormattedValue, which then appends its own unit
        /// text after a space.
        /// </summary>
        private ValueConverter _noUnitValueConverter;
        /// <summary>
        /// Formats frequency values with the unit list given in the constructor, so
        /// GetFrequencyFormattedValue appends no unit text itself.
        /// </summary>
        private ValueConverter _frequencyValueConverter;

        public AskMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, string resultName, Func<string> windowTitleFunc, TraceDataType traceData, TraceFormatType traceFormat, bool isCascadingResultMenu = true)
            : base(viewData, parent, locator, serviceContext, traceData, traceFormat, isCascadingResultMenu)
        {
            _noUnitValueConverter = new NumericConverter(Units.NoUnits, 2);
            _frequencyValueConverter = new NumericConverter(new Units(@"Hz,kHz,mHz,µHz"), 2);

            ResultName = resultName;

            Initialize();

            // The window title goes through GetWindowTitle each time it is requested, while Name
            // below uses the raw windowTitleFunc directly.
            WindowTitle.LabelFunc = () => GetWindowTitle(windowTitleFunc);

            Name.GetFunction = windowTitleFunc;

            // Parameters are fetched once here. The lambdas below capture these references and
            // read .Value each time they run, so the displayed text reflects the value at that
            // moment.
            IDoubleParameter rmsEvm = Data.SafeGet<IDoubleParameter>("ResRmsEvm");
            IDoubleParameter pkEvm = Data.SafeGet<IDoubleParameter>("ResPkEvm");
            IDoubleParameter txPower = Data.SafeGet<IDoubleParameter>("ResTxPower");
            IEnumParameter freqErrUnit = Data.SafeGet<IEnumParameter>("FreqErrorTestUnit");
            IDoubleParameter freqErrInHz = Data.SafeGet<IDoubleParameter>("ResFreqErrInHz");
            IDoubleParameter freqErrInPpm = Data.SafeGet<IDoubleParameter>("ResFreqErrInPpm");
            IDoubleParameter modDepth = Data.SafeGet<IDoubleParameter>("ResModulationDepth");
            IDoubleParameter estCarrAmptd = Data.SafeGet<IDoubleParameter>("ResEstimatedCarrierAmplitude");

            AddValue(new ResultValueEx("RmsAskError") { GetFunction = () => GetFixedUnitFormattedValue(rmsEvm.Value, "%") });
            AddValue(new ResultValueEx("PeakAskError") { GetFunction = () => GetFixedUnitFormattedValue(pkEvm.Value, "%") });
            AddValue(new ResultValueEx("TxPower") { GetFunction = () => GetFixedUnitFormattedValue(txPower.Value, "dBm") });
            // The offset source is chosen at read time from FreqErrorTestUnit. Ppm shows the ppm
            // parameter with a fixed " ppm" suffix; any other setting shows the Hz parameter
            // through the frequency converter.
            AddValue(new ResultValueEx("CarrOffset") { GetFunction = () => freqErrUnit.Value.Equals(HertzPpm.Ppm) ? GetFixedUnitFormattedValue(freqErrInPpm.Value, "ppm") : GetFrequencyFormattedValue(freqErrInHz.Value) });
            // Modulation depth and carrier amplitude use the short form, which joins the unit to
            // the number with no space.
            AddValue(new ResultValueEx("ModDepth") { GetFunction = () => GetFixedUnitShortFormattedValue(modDepth.Value, "%") });
            AddValue(new ResultValueEx("EstCarrAmptd") { GetFunction = () => GetFixedUnitShortFormattedValue(estCarrAmptd.Value, "V") });
            AddValue(new LocalLabel("AskErrorLabel") { LabelFunc = () => "ASK Error" });
            AddValue(new LocalLabel("TxPowerLabel") { LabelFunc = SoftpanelResources.Methods.TxPower });
            AddValue(new LocalLabel("CarrOffsetLabel") { LabelFunc = () => "Carr Freq Offset" });
            AddValue(new LocalLabel("ModDepthLabel") { LabelFunc = () => "Mod. Depth" });
            AddValue(new LocalLabel("EstCarrAmptdLabel") { LabelFunc = () => "Est. Carrier Amptd" });

            AddValue(new LocalLabel("PeakLabel") { LabelFunc = SoftpanelResources.Methods.Peak });
            AddValue(new LocalLabel("RmsLabel") { LabelFunc = SoftpanelResources.Methods.RmsUpperCase });

            IBooleanParameter isRmsAskErrPassParameter = Data.SafeGet<IBooleanParameter>("IsRmsEvmAvgPass");
            // Each failure marker always reads "F" in red and is visible only while its pass
            // parameter is false. For example, IsRmsEvmAvgPass false makes this marker visible,
            // and true hides it.
            AddValue(new ResultValueEx("IsAskErrorPass")
            {
                GetFunction = () => "F",
                Modifier = new ValueModifier<ResultValueEx>(value => value.IsVisible = !isRmsAskErrPassParameter.Value, isRmsAskErrPassParameter),
                StyleFunc = FilledColorMethods.Red
            });

            IBooleanParameter isTxPowerPassParameter = Data.SafeGet<IBooleanParameter>("IsTxPowerAvgPass");
            AddValue(new ResultValueEx("IsTxPowerPass")
            {
                GetFunction = () => "F",
                Modifier = new ValueModifier<ResultValueEx>(value => value.IsVisible = !isTxPowerPassParameter.Value, isTxPowerPassParameter),
                StyleFunc = FilledColorMethods.Red
            });

            IBooleanParameter isFreqErrorPassParameter = Data.SafeGet<IBooleanParameter>("IsFreqErrorAvgPass");
            AddValue(new ResultValueEx("IsCarrOffsetPass")
            {
                GetFunction = () => "F",
                Modifier = new ValueModifier<ResultValueEx>(value => value.IsVisible = !isFreqErrorPassParameter.Value, isFreqErrorPassParameter),
                StyleFunc = FilledColorMethods.Red
            });
        }

        /// <summary>
        /// Formats through DDemodDisplayUtils.AdjustValue with the "F2" format string and appends
        /// the unit directly. For example, unit "V" gives the adjusted text immediately followed by
        /// "V".
        /// </summary>
        private string GetFixedUnitShortFormattedValue(double value, string unit)
        {
            // NaN is shown as "---" instead of being formatted; the two helpers below handle NaN
            // the same way.
            if (double.IsNaN(value))
            {
                return "---";
            }
            return DDemodDisplayUtils.AdjustValue(value, "F2") + unit;
        }

        private string GetFixedUnitFormattedValue(double value, string unit)
        {
            if (double.IsNaN(value))
            {
                return "---";
            }
            // Unlike the short form, a space separates the converted number from the unit.
            return _noUnitValueConverter.ConvertToString(value, ValueConverterCulture.CurrentCulture, null) + " " + unit;
        }

        private string GetFrequencyFormattedValue(double value)
        {
            if (double.IsNaN(value))
            {
                return "---";
            }

            return _frequencyValueConverter.ConvertToString(value, ValueConverterCulture.CurrentCulture, null);
        }
    }
}
