/*
 * Builds the MSK metrics table by looking up named result parameters from the view data and
 * registering one result value per metric, plus a localized label for each metric row. Each value
 * holds a get function that reads its parameter's current value and formats it on demand, so the
 * shown text follows the parameter rather than its value at construction. Three pass/fail markers
 * show a red "F" only while their boolean parameter is false. All numeric text goes through the
 * two converters created at the start of the constructor, and NaN renders as "---".
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.DDemod;
using Keysight.SA.Data;
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    [View(typeof (Msk1MetricsView))]
    public class Msk1MetricsViewModel : DDemodMetricsResultViewModelBase
    {
        private ValueConverter _noUnitValueConverter; // for converting numbers without unit conversion.
        private ValueConverter _frequencyValueConverter; // for converting frequency values.

        /// <summary>
        /// windowTitleFunc serves two roles: it feeds GetWindowTitle for the window label and is
        /// also the getter for Name, so both are re-evaluated whenever they are read.
        /// </summary>
        public Msk1MetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, string resultName, Func<string> windowTitleFunc, TraceDataType traceData, TraceFormatType traceFormat, bool isCascadingResultMenu = true)
              : base (viewData, parent, locator, serviceContext, traceData, traceFormat, isCascadingResultMenu)
        {
            // Both converters are assigned first because every get function registered below
            // formats through one of them.
            _noUnitValueConverter = new NumericConverter(Units.NoUnits, 2);
            _frequencyValueConverter = new NumericConverter(new Units("Hz,kHz,mHz,µHz"), 2);

            ResultName = resultName;

            Initialize ();
            // The title is not fixed here; the lambda calls GetWindowTitle again on each read of
            // the label.
            WindowTitle.LabelFunc = () => GetWindowTitle(windowTitleFunc);
            Name.GetFunction = windowTitleFunc;

            // Parameters are looked up by name once, but the lambdas capture the parameter objects
            // and read Value on every call, so new results need no re-registration.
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

            var txPowerValue = new ResultValueEx("TxPower");

            // Formatting appends a fixed unit string after the converted number; a NaN power gives
            // "---" with no unit at all.
            txPowerValue.GetFunction = () => GetFixedUnitFormattedValue(txPower.Value, "dBm");
            AddValue(txPowerValue);

            ResultValueEx rmsEVMValue = new ResultValueEx("RmsEvm");
            rmsEVMValue.GetFunction = () => GetFixedUnitFormattedValue(rmsEvm.Value, "%rms");
            AddValue(rmsEVMValue);

            ResultValueEx pkEVMValue = new ResultValueEx("PeakEvm");
            pkEVMValue.GetFunction = () => GetFixedUnitFormattedValue(pkEvm.Value,"%pk");
            AddValue(pkEVMValue);

            ResultValueEx rmsMagError = new ResultValueEx("RmsMagError");
            rmsMagError.GetFunction = () => GetFixedUnitFormattedValue(rmsMagErr.Value, "%rms");
            AddValue(rmsMagError);

            ResultValueEx pkMagError = new ResultValueEx("PeakMagError");
            pkMagError.GetFunction = () => GetFixedUnitFormattedValue(pkMagErr.Value, "%pk");
            AddValue(pkMagError);

            ResultValueEx rmsPhaseError = new ResultValueEx("RmsPhaseError");
            rmsPhaseError.GetFunction = () => GetFixedUnitFormattedValue(rmsPhaseErr.Value,"°rms");
            AddValue(rmsPhaseError);

            ResultValueEx pkPhaseError = new ResultValueEx("PeakPhaseError");
            pkPhaseError.GetFunction = () => GetFixedUnitFormattedValue(pkPhaseErr.Value, "°pk");
            AddValue(pkPhaseError);

            ResultValueEx freqError = new ResultValueEx("FreqError");
            // The unit parameter is checked on each read: when it equals Ppm the ppm result is
            // shown with a literal "ppm" suffix; any other value shows the Hz result, with the
            // frequency converter choosing the scaled unit. Switching the unit changes the text
            // without rebuilding the view model.
            freqError.GetFunction = () => freqErrUnit.Value.Equals(HertzPpm.Ppm) ? GetFixedUnitFormattedValue(freqErrInPpm.Value, "ppm") : GetFrequencyFormattedValue(freqErrInHz.Value);
            AddValue(freqError);

            ResultValueEx iqOffsetValue = new ResultValueEx("IqOffset");
            iqOffsetValue.GetFunction = () => GetFixedUnitFormattedValue(iqOffset.Value,"dB");
            AddValue(iqOffsetValue);

            ResultValueEx quadErrValue = new ResultValueEx("QuadError");
            quadErrValue.GetFunction = () => GetFixedUnitFormattedValue(quadErr.Value, "°");
            AddValue(quadErrValue);

            ResultValueEx gainErrValue=new ResultValueEx("GainImb");
            gainErrValue.GetFunction = () => GetFixedUnitFormattedValue(gainErr.Value, "dB");
            AddValue(gainErrValue);

            // Labels take method groups or lambdas, so the resource text is resolved when the
            // label is read, not when it is registered.
            var txPowerLabel = new LocalLabel("TxPowerLabel");
            txPowerLabel.LabelFunc = SoftpanelResources.Methods.TxPower;
            AddValue(txPowerLabel);

            var evmLabel = new LocalLabel("EvmLabel"){LabelFunc=() => SoftpanelResources.EVM};
            AddValue(evmLabel);

            var magErrorLabel = new LocalLabel("MagErrorLabel");
            magErrorLabel.LabelFunc = SoftpanelResources.Methods.MagError;
            AddValue(magErrorLabel);

            var phaseErrorLabel = new LocalLabel("PhaseErrorLabel");
            phaseErrorLabel.LabelFunc = SoftpanelResources.Methods.PhaseError;
            AddValue(phaseErrorLabel);

            // No single resource is used for this label; two resources are joined with a space.
            var freqErrorLabel = new LocalLabel("FreqErrorLabel"){LabelFunc=() => SoftpanelResources.Freq + " " + SoftpanelResources.ErrorLc};
            AddValue(freqErrorLabel);

           var iqOffsetLabel= new LocalLabel("IqOffsetLabel");
           iqOffsetLabel.LabelFunc = SoftpanelResources.Methods.IQOffset;
           AddValue(iqOffsetLabel);

           var quadErrLabel = new LocalLabel("QuadErrorLabel");
           quadErrLabel.LabelFunc = SoftpanelResources.Methods.QuadError;
           AddValue(quadErrLabel);

           var gainImbLabel = new LocalLabel("GainImbLabel");
           gainImbLabel.LabelFunc = SoftpanelResources.Methods.GainImb;
           AddValue(gainImbLabel);

           // The marker's text is always "F"; only its visibility varies. The modifier sets
           // IsVisible to the negation of the parameter and is also given the parameter itself, so
           // a true IsRmsEvmAvgPass hides the marker and false shows it in red.
           var isEvmPassParameter = Data.SafeGet<BooleanParameter>("IsRmsEvmAvgPass");
           var isEvmPassValue=new ResultValueEx("IsEvmPass");
           isEvmPassValue.GetFunction = () => { return "F"; };
           isEvmPassValue.Modifier = new ValueModifier<ResultValueEx>(value => value.IsVisible =!isEvmPassParameter.Value,
                                                  isEvmPassParameter);
           isEvmPassValue.StyleFunc = () => FilledColorMethods.Red();
           AddValue(isEvmPassValue);

            // Same pass/fail marker pattern as the EVM marker, driven by the average Tx power pass
            // flag.
            var isTxPowerPassParameter = Data.SafeGet<BooleanParameter>("IsTxPowerAvgPass");
            var isTxPowerPassValue = new ResultValueEx("IsTxPowerPass");
            isTxPowerPassValue.GetFunction = () => { return "F"; };

            isTxPowerPassValue.Modifier = new ValueModifier<ResultValueEx>(value => value.IsVisible = !isTxPowerPassParameter.Value,
                                                   isTxPowerPassParameter);
            isTxPowerPassValue.StyleFunc = () => FilledColorMethods.Red();
           AddValue(isTxPowerPassValue);

            // Same marker pattern again, driven by the average frequency error pass flag.
            var isFreqErrorPassParameter = Data.SafeGet<BooleanParameter>("IsFreqErrorAvgPass");
            var isFreqErrorPassValue = new ResultValueEx("IsFreqErrorPass");
            isFreqErrorPassValue.GetFunction = () => { return "F"; };
            isFreqErrorPassValue.Modifier = new ValueModifier<ResultValueEx>(value => value.IsVisible = !isFreqErrorPassParameter.Value,
                                                          isFreqErrorPassParameter);
            isFreqErrorPassValue.StyleFunc = () => FilledColorMethods.Red();
            AddValue(isFreqErrorPassValue);
        }

        /// <summary>
        /// NaN is tested before conversion so missing data never reaches the converter; otherwise
        /// the result is the converter text, a space, then the unit, e.g. an rms EVM yields the
        /// number followed by " %rms".
        /// </summary>
        private string GetFixedUnitFormattedValue(double value, string unit) // converts value without unit conversion.
        {
            if (double.IsNaN(value))
            {
                return "---"; // no data.
            }

            return _noUnitValueConverter.ConvertToString(value) + " " + unit;
        }

       /// <summary>
       /// Unlike the fixed-unit formatter, no suffix is appended here; the converter's own unit
       /// list supplies the unit text, and NaN is still caught first and returned as "---".
       /// </summary>
       private string GetFrequencyFormattedValue (double value) // converts value with frequency unit (Hz, kHz, mHz, uHz)
        {
            if (double.IsNaN (value))
            {
                return "---"; // no data.
            }

            return _frequencyValueConverter.ConvertToString (value);
        }
    }
}
