/*
 * Builds a metrics table view model that turns demodulation result parameters into display text,
 * localized row labels and red "F" fail markers. The constructor creates three numeric converters,
 * looks up each named parameter once through Data.SafeGet, and registers result values whose
 * GetFunction closures read that parameter's current Value each time they are evaluated. The three
 * private formatting helpers share one rule: NaN becomes "---", and any other number goes through
 * the matching converter in the current region's culture. Frequency and clock error choose between
 * ppm and hertz readings at evaluation time, based on a unit enum parameter.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.DDemod;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod {

    [View(typeof(OqpskMetricsView))]
    public class OqpskMetricsViewModel
        : DDemodMetricsResultViewModelBase
    {
        #region Fields

        /// <summary>
        /// Shared by every fixed-unit row; the unit text is appended separately by
        /// GetFixedUnitFormattedValue, not by this converter.
        /// </summary>
        private ValueConverter _noUnitValueConverter;
        /// <summary>
        /// Used only for rho, built with 5 where the other converters use 2.
        /// </summary>
        private ValueConverter _rhoValueConverter;
        /// <summary>
        /// Carries its own unit set, so GetFrequencyFormattedValue appends no suffix to its output.
        /// </summary>
        private ValueConverter _frequencyValueConverter;

        #endregion

        public OqpskMetricsViewModel(IViewDataEx viewData
            , IViewModel parent
            , Locator locator
            , ServiceContext serviceContext
            , string resultName
            , Func<string> windowTitleFunc
            , TraceDataType traceData
            , TraceFormatType traceFormat
            , bool isCascadingResultMenu = true)
            : base(
                viewData
                , parent
                , locator
                , serviceContext
                , traceData
                , traceFormat
                , isCascadingResultMenu)
        {
            // The converters are assigned before any GetFunction is registered, because every
            // formatting helper reads these fields.
            _noUnitValueConverter = new NumericConverter(Units.NoUnits, 2);
            _rhoValueConverter = new NumericConverter(Units.NoUnits, 5);
            _frequencyValueConverter = new NumericConverter(new Units("Hz,kHz,mHz,µHz"), 2);

            ResultName = resultName;
            Initialize();
            // The window title goes through the base GetWindowTitle, while Name returns the
            // caller's function result directly.
            WindowTitle.LabelFunc = () => GetWindowTitle(windowTitleFunc);
            Name.GetFunction = windowTitleFunc;

            // These enum parameters are read inside the FreqError and ClockError closures, so a
            // unit change takes effect on the next evaluation.
            var freqErrUnit = Data.SafeGet<IEnumParameter>("FreqErrorTestUnit");
            var clkErrUnit = Data.SafeGet<IEnumParameter>("ClockErrorTestUnit");

            // Each parameter object is fetched once; the closures below capture these references
            // and read .Value on every call rather than fetching again.
            var rmsEvm = Data.SafeGet<IDoubleParameter>("ResRmsEvm");
            var pkEvm = Data.SafeGet<IDoubleParameter>("ResPkEvm");
            var rmsOffsetEvm = Data.SafeGet<IDoubleParameter>("ResRmsOffsetEvm");
            var pkOffsetEvm = Data.SafeGet<IDoubleParameter>("ResPkOffsetEvm");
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
            var clkErrInHz = Data.SafeGet<IDoubleParameter>("ResClkErrInHz");
            var clkErrInPpm = Data.SafeGet<IDoubleParameter>("ResClkErrInPpm");
            var rho = Data.SafeGet<IDoubleParameter>("ResRho");

            // Each row pairs a key with a formatter; a NaN reading shows as "---" with no unit
            // appended.
            AddValue(new ResultValueEx("TxPower") { GetFunction = () => GetFixedUnitFormattedValue(txPower.Value, "dBm") });

            AddValue(new ResultValueEx("RmsOffsetEvm") { GetFunction = () => GetFixedUnitFormattedValue(rmsOffsetEvm.Value, "%rms") });
            AddValue(new ResultValueEx("PeakOffsetEvm") { GetFunction = () => GetFixedUnitFormattedValue(pkOffsetEvm.Value, "%pk") });
            AddValue(new ResultValueEx("RmsEvm") { GetFunction = () => GetFixedUnitFormattedValue(rmsEvm.Value, "%rms") });
            AddValue(new ResultValueEx("PeakEvm") { GetFunction = () => GetFixedUnitFormattedValue(pkEvm.Value, "%pk") });
            AddValue(new ResultValueEx("RmsMagError") { GetFunction = () => GetFixedUnitFormattedValue(rmsMagErr.Value, "%rms") });
            AddValue(new ResultValueEx("PeakMagError") { GetFunction = () => GetFixedUnitFormattedValue(pkMagErr.Value, "%pk") });
            // String.Format with no arguments and no braces returns the text unchanged, so this
            // suffix is plain "°rms".
            AddValue(new ResultValueEx("RmsPhaseError") { GetFunction = () => GetFixedUnitFormattedValue(rmsPhaseErr.Value, String.Format("°rms")) });
            AddValue(new ResultValueEx("PeakPhaseError") { GetFunction = () => GetFixedUnitFormattedValue(pkPhaseErr.Value, String.Format("°pk")) });
            // If the unit parameter equals HertzPpm.Ppm, the ppm reading is shown with a "ppm"
            // suffix; any other value shows the hertz reading through the frequency converter,
            // with the unit supplied by that converter.
            AddValue(new ResultValueEx("FreqError") { GetFunction = () => freqErrUnit.Value.Equals(HertzPpm.Ppm) ? GetFixedUnitFormattedValue(freqErrInPpm.Value, "ppm") : GetFrequencyFormattedValue(freqErrInHz.Value) });
            AddValue(new ResultValueEx("ClockError") { GetFunction = () => clkErrUnit.Value.Equals(HertzPpm.Ppm) ? GetFixedUnitFormattedValue(clkErrInPpm.Value, "ppm") : GetFrequencyFormattedValue(clkErrInHz.Value) });
            AddValue(new ResultValueEx("IqOffset") { GetFunction = () => GetFixedUnitFormattedValue(iqOffset.Value, "dB") });
            AddValue(new ResultValueEx("QuadError") { GetFunction = () => GetFixedUnitFormattedValue(quadErr.Value, @"°") });
            AddValue(new ResultValueEx("GainImb") { GetFunction = () => GetFixedUnitFormattedValue(gainErr.Value, "dB") });
            // Rho is dimensionless, so it gets no suffix and uses the rho converter rather than
            // the two-digit one.
            AddValue(new ResultValueEx("Rho") { GetFunction = () => GetRhoFormattedValue(rho.Value) });

            // Lambdas compose or return resource strings; method groups such as
            // SoftpanelResources.Methods.MagError are passed directly as the label function.
            AddValue(new LocalLabel("EvmLabel") { LabelFunc = () => SoftpanelResources.EVM });
            AddValue(new LocalLabel("OffsetEvmLabel") { LabelFunc = () => SoftpanelResources.Offset + " " + SoftpanelResources.EVM });
            AddValue(new LocalLabel("MagErrorLabel") { LabelFunc = SoftpanelResources.Methods.MagError });
            AddValue(new LocalLabel("PhaseErrorLabel") { LabelFunc = SoftpanelResources.Methods.PhaseError });
            AddValue(new LocalLabel("TxPowerLabel") { LabelFunc = SoftpanelResources.Methods.TxPower });
            // Built from two resources joined by a space, like the offset EVM label.
            AddValue(new LocalLabel("FreqErrorLabel") { LabelFunc = () => SoftpanelResources.Freq + " " + SoftpanelResources.ErrorLc });
            AddValue(new LocalLabel("ClockErrorLabel") { LabelFunc = SoftpanelResources.Methods.ClockError });
            AddValue(new LocalLabel("IqOffsetLabel") { LabelFunc = SoftpanelResources.Methods.IQOffset });
            AddValue(new LocalLabel("QuadErrorLabel") { LabelFunc = SoftpanelResources.Methods.QuadError });
            AddValue(new LocalLabel("GainImbLabel") { LabelFunc = SoftpanelResources.Methods.GainImb });
            AddValue(new LocalLabel("RhoLabel") { LabelFunc = () => SoftpanelResources.Rho });

            // The marker text is always "F"; the modifier sets IsVisible to the inverse of the
            // pass flag, so the red marker is hidden while the flag is true.
            IBooleanParameter isEvmPassParameter = Data.SafeGet<IBooleanParameter>("IsRmsEvmAvgPass");
            AddValue(new ResultValueEx("IsEvmPass")
            {
                GetFunction = () => "F",
                Modifier = new ValueModifier<ResultValueEx>(value => { value.IsVisible = !isEvmPassParameter.Value; }, isEvmPassParameter),
                StyleFunc = FilledColorMethods.Red,
            });
            // Same pattern for offset EVM, keyed on its own pass parameter.
            IBooleanParameter isOffsetEvmPassParameter = Data.SafeGet<IBooleanParameter>("IsRmsOffsetEvmAvgPass");
            AddValue(new ResultValueEx("IsOffsetEvmPass")
            {
                GetFunction = () => "F",
                Modifier = new ValueModifier<ResultValueEx>(value => { value.IsVisible = !isOffsetEvmPassParameter.Value; }, isOffsetEvmPassParameter),
                StyleFunc = FilledColorMethods.Red,
            });
            // Same pattern for transmit power.
            IBooleanParameter isTxPowerPassParameter = Data.SafeGet<IBooleanParameter>("IsTxPowerAvgPass");
            AddValue(new ResultValueEx("IsTxPowerPass")
            {
                GetFunction = () => "F",
                Modifier = new ValueModifier<ResultValueEx>(value => { value.IsVisible = !isTxPowerPassParameter.Value; }, isTxPowerPassParameter),
                StyleFunc = FilledColorMethods.Red,
            });
            // Same pattern for frequency error; the flag is independent of the ppm or hertz
            // display choice above.
            IBooleanParameter isFreqErrorPassParameter = Data.SafeGet<IBooleanParameter>("IsFreqErrorAvgPass");
            AddValue(new ResultValueEx("IsFreqErrorPass")
            {
                GetFunction = () => "F",
                Modifier = new ValueModifier<ResultValueEx>(value => { value.IsVisible = !isFreqErrorPassParameter.Value; }, isFreqErrorPassParameter),
                StyleFunc = FilledColorMethods.Red,
            });
            // Same pattern for clock error, the last of the five fail markers.
            IBooleanParameter isClkErrorPassParameter = Data.SafeGet<IBooleanParameter>("IsClockErrorAvgPass");
            AddValue(new ResultValueEx("IsClockErrorPass")
            {
                GetFunction = () => "F",
                Modifier = new ValueModifier<ResultValueEx>(value => { value.IsVisible = !isClkErrorPassParameter.Value; }, isClkErrorPassParameter),
                StyleFunc = FilledColorMethods.Red,
            });
        }

        /// <summary>
        /// Formats rho with the rho converter and no unit text.
        /// </summary>
        private string GetRhoFormattedValue(double value)
        {
            // NaN is checked first so the converter never receives it and the cell shows "---".
            if (Double.IsNaN(value))
            {
                return "---";
            }
            return _rhoValueConverter.ConvertToString(value, ValueConverterCulture.CurrentRegion);
        }

        /// <summary>
        /// Returns the converted number, a space, then the unit; with unit "dB", a NaN gives just
        /// "---".
        /// </summary>
        private string GetFixedUnitFormattedValue(double value, string unit)
        {
            if (Double.IsNaN(value))
            {
                return "---";
            }
            return _noUnitValueConverter.ConvertToString(
                value,
                ValueConverterCulture.CurrentRegion) +
                " " + unit;
        }

        /// <summary>
        /// Formats a hertz reading, with the converter's unit set producing the unit text.
        /// </summary>
        private string GetFrequencyFormattedValue(double value)
        {
            if (Double.IsNaN(value))
            {
                // A NaN frequency shows the same "---" placeholder as the other helpers, so all
                // missing readings look alike.
                return "---";
            }
            return _frequencyValueConverter.ConvertToString(
                value,
                ValueConverterCulture.CurrentRegion);
        }
    }
}
