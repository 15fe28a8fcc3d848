/*
 * Builds the view model for a DPSK metrics panel. The constructor looks up each measurement
 * parameter once by name and wraps it in a ResultValueEx whose GetFunction formats that
 * parameter's current value whenever the value is read. It then adds label entries and red "F"
 * fail markers, and each marker's visibility follows a boolean pass parameter. Three private
 * formatters show NaN as "---" and otherwise render the number with its unit. Frequency and clock
 * error pick ppm or Hz formatting each time they are read, based on an enum parameter.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
	[View(typeof(DpskMetricsView))]
  public class DpskMetricsViewModel : DDemodMetricsResultViewModelBase
	{
    /// <summary>
    /// Shared by GetFixedUnitFormattedValue, which appends the unit text itself after a space.
    /// </summary>
    private ValueConverter _noUnitValueConverter;
    /// <summary>
    /// Frequency values carry their unit through this converter's Units list, so
    /// GetFrequencyFormattedValue appends no suffix.
    /// </summary>
    private ValueConverter _frequencyValueConverter;

    public DpskMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext,
      string resultName, Func<string> windowTitleFunc, TraceDataType traceData, TraceFormatType traceFormat, bool isCascadingResultMenu = true)
      : base(viewData, parent, locator, serviceContext, traceData, traceFormat, isCascadingResultMenu)
    {
      // ResultName is assigned before Initialize() runs, so it is already set during that call.
      ResultName = resultName;
      Initialize();

      // The title is built through windowTitleFunc each time the label is read, not captured once
      // here.
      WindowTitle.LabelFunc = () => GetWindowTitle(windowTitleFunc);
      Name.GetFunction = windowTitleFunc;

      // The lambdas below only use these converters when a value is read, which happens after
      // construction has finished.
      _noUnitValueConverter = new NumericConverter(Units.NoUnits,2);
      _frequencyValueConverter = new NumericConverter(new Units("Hz,kHz,mHz,µHz"),2);
      
      // Each parameter reference is fetched once and captured by a GetFunction closure, so every
      // display read reflects the parameter's value at that moment.
      var txPower = Data.SafeGet<IDoubleParameter>("ResTxPower");
      var rmsEvm = Data.SafeGet<IDoubleParameter>("ResRmsEvm");
      var pkEvm = Data.SafeGet<IDoubleParameter>("ResPkEvm");
      var rmsMagErr = Data.SafeGet<IDoubleParameter>("ResRmsMagErr");
      var pkMagErr = Data.SafeGet<IDoubleParameter>("ResPkMagErr");
      var rmsPhaseErr = Data.SafeGet<IDoubleParameter>("ResRmsPhaseErr");
      var pkPhaseErr = Data.SafeGet<IDoubleParameter>("ResPkPhaseErr");
      var freqErrUnit = Data.SafeGet<IEnumParameter>("FreqErrorTestUnit");
      var freqErrInPpm = Data.SafeGet<IDoubleParameter>("ResFreqErrInPpm");
      var freqErrInHz = Data.SafeGet<IDoubleParameter>("ResFreqErrInHz");
      var clkErrUnit = Data.SafeGet<IEnumParameter>("ClockErrorTestUnit");
      var clkErrInPpm = Data.SafeGet<IDoubleParameter>("ResClkErrInPpm");
      var clkErrInHz = Data.SafeGet<IDoubleParameter>("ResClkErrInHz");
      var iqOffset = Data.SafeGet<IDoubleParameter>("ResIqOffset");
      var quadErr = Data.SafeGet<IDoubleParameter>("ResQuadErr");
      var gainErr = Data.SafeGet<IDoubleParameter>("ResGainImb");
      var droopRate = Data.SafeGet<IDoubleParameter>("ResDroopRate");

      var txPowerValue = new ResultValueEx("TxPower");
      // For example, a NaN power gives "---", while any other value gives the converter's text
      // followed by " dBm".
      txPowerValue.GetFunction = () => GetFixedUnitFormattedValue(txPower.Value, "dBm");
      AddValue(txPowerValue);

      var rmsEvmValue = new ResultValueEx("RmsEvm");
      rmsEvmValue.GetFunction = () => GetFixedUnitFormattedValue(rmsEvm.Value, "%rms");
      AddValue(rmsEvmValue);

      var pkEvmValue = new ResultValueEx("PeakEvm");
      pkEvmValue.GetFunction = () => GetFixedUnitFormattedValue(pkEvm.Value, "%pk");
      AddValue(pkEvmValue);

      var rmsMagErrValue = new ResultValueEx("RmsMagError");
      rmsMagErrValue.GetFunction = () => GetFixedUnitFormattedValue(rmsMagErr.Value, "%rms");
      AddValue(rmsMagErrValue);

      var pkMagErrValue = new ResultValueEx("PeakMagError");
      pkMagErrValue.GetFunction = () => GetFixedUnitFormattedValue(pkMagErr.Value, "%pk");
      AddValue(pkMagErrValue);

      var rmsPhaseErrValue = new ResultValueEx("RmsPhaseError");
      rmsPhaseErrValue.GetFunction = () => GetFixedUnitFormattedValue(rmsPhaseErr.Value, "°rms");
      AddValue(rmsPhaseErrValue);

      var pkPhaseErrValue = new ResultValueEx("PeakPhaseError");
      pkPhaseErrValue.GetFunction = () => GetFixedUnitFormattedValue(pkPhaseErr.Value, "°pk");
      AddValue(pkPhaseErrValue);

      var freqErrValue = new ResultValueEx("FreqError");
      // The unit is chosen on every read, so changing FreqErrorTestUnit switches between the ppm
      // value with a " ppm" suffix and the Hz value through the frequency converter. Both
      // parameters were fetched above so that either branch can run.
      freqErrValue.GetFunction = () => freqErrUnit.Value.Equals(HertzPpm.Ppm)
        ? GetFixedUnitFormattedValue(freqErrInPpm.Value, "ppm")
        : GetFrequencyFormattedValue(freqErrInHz.Value);
      AddValue(freqErrValue);

      var clkErrValue = new ResultValueEx("ClockError");
      // Follows the same ppm-or-Hz selection as frequency error, driven by ClockErrorTestUnit.
      clkErrValue.GetFunction = () => clkErrUnit.Value.Equals(HertzPpm.Ppm) 
        ? GetFixedUnitFormattedValue(clkErrInPpm.Value, "ppm") 
        : GetFrequencyFormattedValue(clkErrInHz.Value);
      AddValue(clkErrValue);

      var iqOffsetValue = new ResultValueEx("IqOffset");
      iqOffsetValue.GetFunction = () => GetFixedUnitFormattedValue(iqOffset.Value, "dB");
      AddValue(iqOffsetValue);

      var quadErrValue = new ResultValueEx("QuadError");
      quadErrValue.GetFunction = () => GetFixedUnitFormattedValue(quadErr.Value, "°");
      AddValue(quadErrValue);

      var gainErrValue = new ResultValueEx("GainImb");
      gainErrValue.GetFunction = () => GetFixedUnitFormattedValue(gainErr.Value, "dB");
      AddValue(gainErrValue);

      var droopRatehValue = new ResultValueEx("DroopRate");
      // Droop rate uses the short formatter, which gives an "F2" adjusted number with "dB/sym"
      // attached directly, without a space.
      droopRatehValue.GetFunction = () => GetFixedUnitShortFormattedValue(droopRate.Value, "dB/sym");
      AddValue(droopRatehValue);

      // Labels take a function instead of a fixed string, and that function is evaluated each time
      // the label text is read.
      var evmLabel = new LocalLabel("EvmLabel") { LabelFunc = () => SoftpanelResources.EVM };
      AddValue(evmLabel);
      var magErrLabel = new LocalLabel("MagErrorLabel") { LabelFunc = SoftpanelResources.Methods.MagError };
      AddValue(magErrLabel);
      var phaseErrLabel = new LocalLabel("PhaseErrorLabel") { LabelFunc = SoftpanelResources.Methods.PhaseError };
      AddValue(phaseErrLabel);
      var txPowerLabel = new LocalLabel("TxPowerLabel") { LabelFunc = SoftpanelResources.Methods.TxPower };
      AddValue(txPowerLabel);

      // This label is composed from two resources joined by a single space.
      var freqErrLabel = new LocalLabel("FreqErrorLabel") { LabelFunc = () => SoftpanelResources.Freq + " " + SoftpanelResources.ErrorLc };
      AddValue(freqErrLabel);
      var clockErrLabel = new LocalLabel("ClockErrorLabel") { LabelFunc = SoftpanelResources.Methods.ClockError };
      AddValue(clockErrLabel);
      var iqOffsetLabel = new LocalLabel("IqOffsetLabel") { LabelFunc = SoftpanelResources.Methods.IQOffset };
      AddValue(iqOffsetLabel);
      var quadErrLabel = new LocalLabel("QuadErrorLabel") { LabelFunc = SoftpanelResources.Methods.QuadError };
      AddValue(quadErrLabel);
      var gainErrLabel = new LocalLabel("GainImbLabel") { LabelFunc = SoftpanelResources.Methods.GainImb };
      AddValue(gainErrLabel);
      var droopRateLabel = new LocalLabel("DroopRateLabel") { LabelFunc = () => SoftpanelResources.AmpDroop };
      AddValue(droopRateLabel);

      // The fail marker's text is always "F" with a red fill. The modifier sets IsVisible to the
      // negation of the pass flag, so the marker appears only while IsRmsEvmAvgPass is false.
      var isEvmPassParameter = Data.SafeGet<BooleanParameter>("IsRmsEvmAvgPass");
      var isEvmPass = new ResultValueEx("IsEvmPass") { GetFunction = () => "F" };
      isEvmPass.Modifier = new ValueModifier<ResultValueEx>(value => value.IsVisible = !isEvmPassParameter.Value, isEvmPassParameter);
      isEvmPass.StyleFunc = FilledColorMethods.Red;
      AddValue(isEvmPass);

      // Same fail-marker pattern as EVM, driven by IsTxPowerAvgPass.
      var isTxPowerPassParameter = Data.SafeGet<BooleanParameter>("IsTxPowerAvgPass");
      var isTxPowerPass = new ResultValueEx("IsTxPowerPass") { GetFunction = () => "F" };
      isTxPowerPass.Modifier = new ValueModifier<ResultValueEx>(value => value.IsVisible = !isTxPowerPassParameter.Value, isTxPowerPassParameter);
      isTxPowerPass.StyleFunc = FilledColorMethods.Red;
      AddValue(isTxPowerPass);

      // Same fail-marker pattern, driven by IsFreqErrorAvgPass.
      var isFreqErrorPassParameter = Data.SafeGet<BooleanParameter>("IsFreqErrorAvgPass");
      var isFreqErrorPass = new ResultValueEx("IsFreqErrorPass") { GetFunction = () => "F" };
      isFreqErrorPass.Modifier = new ValueModifier<ResultValueEx>(value => value.IsVisible = !isFreqErrorPassParameter.Value, isFreqErrorPassParameter);
      isFreqErrorPass.StyleFunc = FilledColorMethods.Red;
      AddValue(isFreqErrorPass);

      // Same fail-marker pattern, driven by IsClockErrorAvgPass.
      var isClkErrorPassParameter = Data.SafeGet<BooleanParameter>("IsClockErrorAvgPass");
      var isClkErrorPass = new ResultValueEx("IsClockErrorPass") { GetFunction = () => "F" };
      isClkErrorPass.Modifier = new ValueModifier<ResultValueEx>(value => value.IsVisible = !isClkErrorPassParameter.Value, isClkErrorPassParameter);
      isClkErrorPass.StyleFunc = FilledColorMethods.Red;
      AddValue(isClkErrorPass);
    }

    /// <summary>
    /// Formats with two fixed decimals through DDemodDisplayUtils.AdjustValue and appends the unit
    /// directly. This formatter is used only for droop rate.
    /// </summary>
    private string GetFixedUnitShortFormattedValue(double value, string unit)
    {
      // NaN is checked first so that an unavailable result shows as "---" and is never passed to
      // the formatter.
      if (double.IsNaN(value))
      {
        return "---";
      }

      var s = DDemodDisplayUtils.AdjustValue(value, "F2");
      return s + unit;
    }

    /// <summary>
    /// Renders the number with the unitless converter in the current culture, then appends a space
    /// and the caller's unit.
    /// </summary>
    private string GetFixedUnitFormattedValue(double value, string unit)
    {
      if (double.IsNaN(value))
      {
        return "---";
      }

      var s = _noUnitValueConverter.ConvertToString(value, ValueConverterCulture.CurrentCulture, null);
      return s + " " + unit;
    }

    /// <summary>
    /// Hz values get their scaled unit from _frequencyValueConverter, while NaN still yields "---".
    /// </summary>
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
