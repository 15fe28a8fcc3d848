/*
 * Builds the view model for an FSK metrics result table. The constructor looks up named
 * measurement parameters from the view's data and registers one display value per metric. Each
 * value is a closure that reads its parameter only when the view asks for it, then formats it
 * through one of two numeric converters. Row labels are registered as fixed text, and each
 * pass/fail indicator shows a red "F" only while its boolean parameter is false. The converters
 * are created, and Initialize is called, before any parameter lookup or value registration.
 */
using System;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Agilent.SA.Application.ResourceCatalog;
using Xsa.Presentation.Common;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    [View(typeof(Fsk2MetricsView))]
    public class Fsk2MetricsViewModel : DDemodMetricsResultViewModelBase
    {
        /// <summary>
        /// Formats metrics whose unit text is chosen here, not by the converter;
        /// GetFixedUnitFormattedValue appends that unit after a space.
        /// </summary>
        private ValueConverter _noUnitValueConverter;
        /// <summary>
        /// Formats frequency metrics with the unit list given at construction;
        /// GetFrequencyFormattedValue appends nothing, so any unit shown comes from the converter's
        /// own output.
        /// </summary>
        private ValueConverter _frequencyValueConverter;

        public Fsk2MetricsViewModel(IViewDataEx viewData, IViewModel parent,
            Locator locator, Keysight.XFramework.Common.ServiceContext serviceContext, string resultName, Func<string> windowTitleFunc,
            TraceDataType traceData, TraceFormatType traceFormat, bool isCascadingResultMenu = true)
            : base(viewData, parent, locator, serviceContext, traceData, traceFormat,
                   isCascadingResultMenu)
        {
            // Both converters are assigned before any closure is registered, so a GetFunction
            // evaluated during registration already finds them set.
            _noUnitValueConverter = new NumericConverter(Units.NoUnits, 2);
            _frequencyValueConverter = new NumericConverter(new Units("Hz,kHz,mHz,µHz"), 2);

            ResultName = resultName;

            Initialize();

            // The title is recomputed through GetWindowTitle on every request, while Name exposes
            // the caller's function unchanged.
            WindowTitle.LabelFunc = () =>
                    {
                        return GetWindowTitle(windowTitleFunc);
                    };
            Name.GetFunction = windowTitleFunc;

            // The unit selectors are read inside the carrier-offset and clock-error closures, so
            // changing a selector changes later output without registering the values again.
            IEnumParameter freqErrUnit = Data.SafeGet<IEnumParameter>("FreqErrorTestUnit");
            IEnumParameter clkErrUnit = Data.SafeGet<IEnumParameter>("ClockErrorTestUnit");

            // Each parameter is captured by a closure below, and its Value is read at display time
            // rather than here.
            IDoubleParameter rmsEvm = Data.SafeGet<IDoubleParameter>("ResRmsEvm");
            IDoubleParameter pkEvm = Data.SafeGet<IDoubleParameter>("ResPkEvm");

            IDoubleParameter rmsMagErr = Data.SafeGet<IDoubleParameter>("ResRmsMagErr");
            IDoubleParameter pkMagErr = Data.SafeGet<IDoubleParameter>("ResPkMagErr");

            IDoubleParameter freqErrInHz = Data.SafeGet<IDoubleParameter>("ResFreqErrInHz");
            IDoubleParameter freqErrInPpm = Data.SafeGet<IDoubleParameter>("ResFreqErrInPpm");
            IDoubleParameter freqDeviation = Data.SafeGet<IDoubleParameter>("ResFreqDeviation");
            IDoubleParameter freqDeviationAccuracy = Data.SafeGet<IDoubleParameter>("ResFreqDeviationAccuracy");

            IDoubleParameter txPower = Data.SafeGet<IDoubleParameter>("ResTxPower");

            IDoubleParameter clkErrInHz = Data.SafeGet<IDoubleParameter>("ResClkErrInHz");
            IDoubleParameter clkErrInPpm = Data.SafeGet<IDoubleParameter>("ResClkErrInPpm");
            
            IDoubleParameter rmsZeroCrossErr = Data.SafeGet<IDoubleParameter>("ResFskZeroCrossErrRms");
            IDoubleParameter pkZeroCrossErr = Data.SafeGet<IDoubleParameter>("ResFskZeroCrossErrPeak");

            IDoubleParameter rmsDevOffsetErr = Data.SafeGet<IDoubleParameter>("ResFskDevOffsetRms");
            IDoubleParameter pkDevOffsetErr = Data.SafeGet<IDoubleParameter>("ResFskDevOffsetPeak");

            AddValue(new ResultValueEx("TxPower") 
            { 
                GetFunction = () =>
                {
                    // A NaN power shows as "---" with no "dBm" suffix; see
                    // GetFixedUnitFormattedValue.
                    return GetFixedUnitFormattedValue(txPower.Value, "dBm");
                },
            });

            // The FSK error rows read the ResRmsEvm and ResPkEvm parameters under their FSK
            // display names.
            AddValue(new ResultValueEx("RmsFskError") 
            { 
                GetFunction = () =>
                {
                    return GetFixedUnitFormattedValue(rmsEvm.Value, "%rms");
                },
            });

            AddValue(new ResultValueEx("PeakFskError")
            {
                GetFunction = () =>
                {
                    return GetFixedUnitFormattedValue(pkEvm.Value, "%pk");
                },
            });

            AddValue(new ResultValueEx("RmsMagError")
            {
                GetFunction = () =>
                {
                    return GetFixedUnitFormattedValue(rmsMagErr.Value, "%rms");
                },
            });

            AddValue(new ResultValueEx("PeakMagError")
            {
                GetFunction = () =>
                {
                    return GetFixedUnitFormattedValue(pkMagErr.Value, "%pk");
                },
            });

            AddValue(new ResultValueEx("CarrOffset")
            {
                GetFunction = () =>
                {
                    // When the selector equals HertzPpm.Ppm, the ppm parameter is shown with a
                    // literal "ppm" suffix. Any other selector value falls through to the Hz
                    // parameter and the frequency converter. Both parameters are fetched, but only
                    // one is read per call.
                    if (freqErrUnit.Value.Equals(HertzPpm.Ppm))
                        return GetFixedUnitFormattedValue(freqErrInPpm.Value, "ppm");

                    return GetFrequencyFormattedValue(freqErrInHz.Value);
                },
            });

            // Deviation always takes the frequency path, so it has no ppm alternative.
            AddValue(new ResultValueEx("Deviation")
            {
                GetFunction = () =>
                {
                    return GetFrequencyFormattedValue(freqDeviation.Value);
                },
            });

            AddValue(new ResultValueEx("DevAccuracy")
            {
                GetFunction = () =>
                {
                    // Deviation accuracy takes the fixed-unit path with a plain "%" suffix, unlike
                    // the rms/pk error rows.
                    return GetFixedUnitFormattedValue(freqDeviationAccuracy.Value, "%");
                },
            });

            AddValue(new ResultValueEx("ClkError")
            { 
                GetFunction = () =>
                {
                    // Follows the same selector rule as carrier offset, but is driven by
                    // ClockErrorTestUnit and the clock-error parameters.
                    if (clkErrUnit.Value.Equals(HertzPpm.Ppm))
                        return GetFixedUnitFormattedValue(clkErrInPpm.Value, "ppm");

                    return GetFrequencyFormattedValue(clkErrInHz.Value);
                }
            });


            // The zero-cross and deviation-offset rows use the same "%rms"/"%pk" suffix pairing as
            // the FSK and magnitude error rows.
            AddValue(new ResultValueEx("RmsZeroCrossError")
            {
                GetFunction = () =>
                {
                    return GetFixedUnitFormattedValue(rmsZeroCrossErr.Value, "%rms");
                },
            });

            AddValue(new ResultValueEx("PeakZeroCrossError")
            {
                GetFunction = () =>
                {
                    return GetFixedUnitFormattedValue(pkZeroCrossErr.Value, "%pk");
                },
            });

            AddValue(new ResultValueEx("RmsDevOffsetError")
            {
                GetFunction = () =>
                {
                    return GetFixedUnitFormattedValue(rmsDevOffsetErr.Value, "%rms");
                },
            });

            AddValue(new ResultValueEx("PeakDevOffsetError")
            {
                GetFunction = () =>
                {
                    return GetFixedUnitFormattedValue(pkDevOffsetErr.Value, "%pk");
                },
            });

            // These LocalLabel entries return fixed English strings on every call.
            AddValue(new LocalLabel("FskErrorLabel")
            {
                LabelFunc = () =>
                {
                    return "FSK Error";
                },
            });

            AddValue(new LocalLabel("MagErrorLabel")
            {
                LabelFunc = () =>
                {
                    return "Mag Error (Carr)";
                },
            });

            // Unlike the neighbouring labels, this label text comes from a resource method instead
            // of a literal.
            AddValue(new LocalLabel("TxPowerLabel")
            {
                LabelFunc = SoftpanelResources.Methods.TxPower,
            });

            AddValue(new LocalLabel("CarrOffsetLabel")
            {
                LabelFunc = () =>
                {
                    return "Carr Freq Offset";
                },
            });

            AddValue(new LocalLabel("DeviationLabel")
            {
                LabelFunc = () =>
                {
                    return "Deviation";
                },
            });

            AddValue(new LocalLabel("DevAccuracyLabel")
            {
                LabelFunc = () =>
                {
                    return "Deviation Accuracy";
                },
            });

            AddValue(new LocalLabel("ClkErrorLabel")
            { 
                LabelFunc = () =>
                {
                    return "Clock Error";
                },
            });

            AddValue(new LocalLabel("ZeroCrossErrorLabel")
            {
                LabelFunc = () =>
                {
                    return "Zero Cross Error";
                },
            });

            AddValue(new LocalLabel("DevOffsetErrorLabel")
            {
                LabelFunc = () =>
                {
                    return "Deviation Offset";
                },
            });

            // Pass/Fail values
            IBooleanParameter isRmsFskErrPassParameter = Data.SafeGet<IBooleanParameter>("IsRmsEvmAvgPass");
            // The text is always "F". The modifier sets IsVisible to the negation of the
            // parameter, so true hides the mark and false shows it filled red. The parameter is
            // passed to the modifier alongside the action.
            ResultValueEx rmsFskErrPassValue = new ResultValueEx("IsFskErrorPass")
                {
                    GetFunction = () => "F",
                    Modifier = new ValueModifier<ResultValueEx>(value =>
                        { value.IsVisible = !isRmsFskErrPassParameter.Value; }, isRmsFskErrPassParameter),
                    StyleFunc = FilledColorMethods.Red,
                };
            AddValue(rmsFskErrPassValue);

            // Pairs the IsTxPowerAvgPass parameter with the IsTxPowerPass indicator, using the
            // same hide-on-pass rule.
            IBooleanParameter isTxPowerPassParameter = Data.SafeGet<IBooleanParameter>("IsTxPowerAvgPass");
            ResultValueEx txPowerPassValue = new ResultValueEx("IsTxPowerPass")
            {
                GetFunction = () => "F",
                Modifier = new ValueModifier<ResultValueEx>(value =>
                    { value.IsVisible = !isTxPowerPassParameter.Value; }, isTxPowerPassParameter),
                StyleFunc = FilledColorMethods.Red,
            };
            AddValue(txPowerPassValue);

            // The carrier-offset indicator is driven by IsFreqErrorAvgPass, whichever unit the
            // offset row is currently showing.
            IBooleanParameter isFreqErrorPassParameter = Data.SafeGet<IBooleanParameter>("IsFreqErrorAvgPass");
            ResultValueEx carrOffsetPassValue = new ResultValueEx("IsCarrOffsetPass")
            {
                GetFunction = () => "F",
                Modifier = new ValueModifier<ResultValueEx>(value =>
                    { value.IsVisible = !isFreqErrorPassParameter.Value; }, isFreqErrorPassParameter),
                StyleFunc = FilledColorMethods.Red,
            };
            AddValue(carrOffsetPassValue);

            // Deviation accuracy uses IsDeviationAccuracyPass, which is the only one of these
            // parameter names without "Avg".
            IBooleanParameter isDevAccuracyPassParameter = Data.SafeGet<IBooleanParameter>("IsDeviationAccuracyPass");
            ResultValueEx devAccuracyPassValue = new ResultValueEx("IsDevAccuracyPass")
            {
                GetFunction = () => "F",
                Modifier = new ValueModifier<ResultValueEx>(value =>
                    { value.IsVisible = !isDevAccuracyPassParameter.Value; }, isDevAccuracyPassParameter),
                StyleFunc = FilledColorMethods.Red,
            };
            AddValue(devAccuracyPassValue);

            // After this indicator, five pass/fail marks exist in total. Magnitude error,
            // deviation, zero-cross and deviation-offset rows have none.
            IBooleanParameter isClkErrorPassParameter = Data.SafeGet<IBooleanParameter>("IsClockErrorAvgPass");
            ResultValueEx clkErrorPassValue = new ResultValueEx("IsClockErrorPass")
            {
                GetFunction = () => "F",
                Modifier = new ValueModifier<ResultValueEx>(value =>
                    { value.IsVisible = !isClkErrorPassParameter.Value; }, isClkErrorPassParameter),
                StyleFunc = FilledColorMethods.Red,
            };
            AddValue(clkErrorPassValue);
        }

        /// <summary>
        /// NaN returns "---" with no unit, so a missing result never shows as "NaN %pk". Any other
        /// value becomes the converter string plus a space plus the unit. For example, unit "%rms"
        /// yields "&lt;converted&gt; %rms".
        /// </summary>
        private string GetFixedUnitFormattedValue(double value, string unit)
        {
            if (double.IsNaN(value))
                return "---";

            return _noUnitValueConverter.ConvertToString(value) + " " + unit;
        }

        /// <summary>
        /// Uses the same "---" placeholder for NaN. Otherwise the frequency converter's output is
        /// returned as-is, with no suffix added.
        /// </summary>
        private string GetFrequencyFormattedValue(double value)
        {
            if (double.IsNaN(value))
                return "---";

            return _frequencyValueConverter.ConvertToString(value);
        }
    }
}
