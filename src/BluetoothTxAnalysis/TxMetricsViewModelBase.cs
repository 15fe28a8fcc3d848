/*
 * Builds the text cells of Bluetooth transmit-metrics result views from measurement data
 * parameters. Each Add helper looks up its parameters once, by key, through Data.SafeGet, and then
 * registers a ResultValueEx or label whose getter lambda reads and formats the current parameter
 * value each time it is evaluated. Per-burst helpers capture a burst index and read array slots at
 * fixed offsets from it. Missing or invalid numbers are shown as the nullResult placeholder
 * instead of a number.
 */
using System;
using Agilent.SA.MAC.BTEnums;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;
using Xsa.Presentation.Common;
using static Agilent.SA.Measurements.TransmitAnalysisMeasurement.LimitTestResult;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.BluetoothTxAnalysis
{
  /// <summary>
  /// Shared base for the metrics view models; subclasses call the protected Add helpers to build
  /// their own sets of values.
  /// </summary>
  public class TxMetricsViewModelBase : ResultViewModelEx
  {
    /// <summary>
    /// Placeholder text returned by GetDoubleValue, GetIntValue, AddPacketLength and GetPayload
    /// when there is no valid number to show.
    /// </summary>
    protected string nullResult = "---";

    public TxMetricsViewModelBase(
      IViewDataEx viewData,
      IViewModel parent,
      Locator locator,
      ServiceContext serviceContext)
      : base(viewData, parent, locator, serviceContext)
    {
      // Initialize runs here only when the object is exactly this type, so for a subclass it is
      // not called before the subclass constructor body has run.
      if (this.GetType() != typeof (TxMetricsViewModelBase))
        return;
      this.Initialize();
    }

    /// <summary>
    /// Shows a lower and upper limit pair as one cell; both parameters are fetched now, but their
    /// formatted values are read each time the getter runs.
    /// </summary>
    protected void AddRangeLimit(
      string name,
      string lowerLimitKey,
      string upperLimitKey,
      Func<ValueModifier<ResultValueEx>> modifierFunc = null)
    {
      IDoubleParameter lowerLimit = (IDoubleParameter) this.Data.SafeGet(lowerLimitKey);
      IDoubleParameter upperLimit = (IDoubleParameter) this.Data.SafeGet(upperLimitKey);
      ResultValueEx rangeLimitValue = new ResultValueEx(name);
      // For example, lower and upper limits formatted as -10 and 10 give "(-10,10)".
      rangeLimitValue.GetFunction = (Func<object>) (() => ("(" + lowerLimit.FormattedValue + "," + upperLimit.FormattedValue + ")"));
      this.AddValue((IViewValue) rangeLimitValue);
      // The modifier is attached after AddValue by looking the value up again under the same name.
      if (modifierFunc == null)
        return;
      ((ResultValueEx) this.Values[name]).Modifier = modifierFunc();
    }

    /// <summary>
    /// Shows a single limit with a prefix, for example character "&lt;" and a limit formatted as 5
    /// give "&lt;5"; the same character is passed on to modifierFunc.
    /// </summary>
    protected void AddLimit(
      string name,
      string limitKey,
      string character,
      Func<string, ValueModifier<ResultValueEx>> modifierFunc = null)
    {
      IDoubleParameter limit = (IDoubleParameter) this.Data.SafeGet(limitKey);
      ResultValueEx limitValue = new ResultValueEx(name);
      limitValue.GetFunction = (Func<object>) (() => (character + limit.FormattedValue));
      this.AddValue((IViewValue) limitValue);
      if (modifierFunc == null)
        return;
      ((ResultValueEx) this.Values[name]).Modifier = modifierFunc(character);
    }

    protected void AddFailIndicator(string name, string dataKey)
    {
      IEnumParameter state = (IEnumParameter) this.Data.SafeGet(dataKey);
      ResultValueEx failValue = new ResultValueEx(name);
      // The cell shows "F" only when the limit test result equals Fail and is empty for every
      // other result.
      failValue.GetFunction = (Func<object>) (() => {
        return (Agilent.SA.Measurements.TransmitAnalysisMeasurement.LimitTestResult) state.Value == Agilent.SA.Measurements.TransmitAnalysisMeasurement.LimitTestResult.Fail ? (object) "F" : string.Empty;
      });
      // The red style is set unconditionally; when the result is not Fail, the text it applies to
      // is empty.
      failValue.StyleFunc = (Func<object>) (() => FilledColorMethods.Red());
      this.AddValue((IViewValue) failValue);
    }

    protected string GetDoubleValue(IDoubleParameter param, bool isNullString = false)
    {
      // The non-short-circuit | evaluates both operands; either a NaN value or a true isNullString
      // gives the placeholder.
      if (double.IsNaN(param.Value) | isNullString)
        return this.nullResult;
      return param.FormattedValue;
    }

    protected string GetIntValue(IIntParameter param, bool isNullString = false)
    {
      // A negative integer counts as no result, so -1 shows as "---" while 0 is formatted
      // normally.
      if (param.Value < 0 | isNullString)
        return this.nullResult;
      return param.FormattedValue;
    }

    protected void AddPacketType()
    {
      IEnumParameter param = (IEnumParameter) this.Data.SafeGet("DetectPacketType");
      ResultValueEx packetTypeValue = new ResultValueEx("PacketType");
      packetTypeValue.GetFunction = (Func<object>) (() => {
        // Enum values 36 through 42 inclusive all show as "Advertising"; any other value shows its
        // own formatted name.
        return (int) param.Value < 36 || (int) param.Value > 42 ? (object) param.FormattedValue : "Advertising";
      });
      this.AddValue((IViewValue) packetTypeValue);
    }

    protected void AddPacketLength(int burst)
    {
      IIntParameterArray param = (IIntParameterArray) this.Data.SafeGet("PayloadLength");
      ResultValueEx packetLengthValue = new ResultValueEx("PacketLength");
      packetLengthValue.GetFunction = (Func<object>) (() => {
        // The burst index is captured at setup, and a negative payload length at that index shows
        // the placeholder.
        return param[burst].Value < 0 ? this.nullResult : (object) param[burst].FormattedValue;
      });
      this.AddValue((IViewValue) packetLengthValue);
    }

    /// <summary>
    /// Turns a payload code into a pattern name; the same number means different patterns depending
    /// on the packet type.
    /// </summary>
    protected string GetPayload(int payload, PacketTypeEnum packetType)
    {
      if (payload < 0)
        return this.nullResult;
      // For these three packet types the payload is an index from 0 to 7, for example 3 gives
      // "PRBS15"; any other non-negative index gives "User Defined".
      if (packetType == PacketTypeEnum.eAuxA_DH3_ATT || packetType == PacketTypeEnum.eAuxA_DH5_ATT || packetType == PacketTypeEnum.eAuxA_2DH1_ATT)
      {
        if (payload == 0)
          return "PRBS9";
        if (payload == 1)
          return "0xF0";
        if (payload == 2)
          return "0xAA";
        if (payload == 3)
          return "PRBS15";
        if (payload == 4)
          return "0xFF";
        if (payload == 5)
          return "0x00";
        if (payload == 6)
          return "0x0F";
        if (payload == 7)
          return "0x55";
        return "User Defined";
      }
      // For all other packet types the payload is matched against specific values, and anything
      // not listed falls through to "User Defined".
      if (payload == 65411)
        return "PRBS9";
      if (payload == 0)
        return "0x00";
      if (payload == 1)
        return "PRBS15";
      if (payload == 3855)
        return "0x0F";
      if (payload == 61680)
        return "0xF0";
      if (payload == 65535)
        return "0xFF";
      if (payload == 21845)
        return "0x55";
      if (payload == 43690)
        return "0xAA";
      return "User Defined";
    }

    protected void AddPayload(int burst)
    {
      IIntParameterArray param = (IIntParameterArray) this.Data.SafeGet("Payload");
      IEnumParameter packetType = (IEnumParameter) this.Data.SafeGet("DetectPacketType");
      ResultValueEx payloadValue = new ResultValueEx("Payload");
      payloadValue.GetFunction = (Func<object>) (() => {
        // Both the payload and the detected packet type are read on every evaluation, so a new
        // packet type changes how the same payload is named.
        return this.GetPayload(param[burst].Value, (PacketTypeEnum) packetType.Value);
      });
      this.AddValue((IViewValue) payloadValue);
    }

    /// <summary>
    /// Adds Max, Min and Average cells named by suffixing name, reading array slots burst + 1,
    /// burst + 2 and burst + 3; for example burst 0 reads slots 1, 2 and 3.
    /// </summary>
    protected void AddDoubleResultValues(string name, string dataKey, int burst)
    {
      IDoubleParameterArray resultArray = (IDoubleParameterArray) this.Data.SafeGet(dataKey);
      ResultValueEx maxValue = new ResultValueEx(name + "Max");
      maxValue.GetFunction = (Func<object>) (() => {
        return this.GetDoubleValue(resultArray[burst + 1], false);
      });
      this.AddValue((IViewValue) maxValue);
      ResultValueEx minValue = new ResultValueEx(name + "Min");
      minValue.GetFunction = (Func<object>) (() => {
        return this.GetDoubleValue(resultArray[burst + 2], false);
      });
      this.AddValue((IViewValue) minValue);
      ResultValueEx averageValue = new ResultValueEx(name + "Average");
      averageValue.GetFunction = (Func<object>) (() => {
        return this.GetDoubleValue(resultArray[burst + 3], false);
      });
      this.AddValue((IViewValue) averageValue);
    }

    /// <summary>
    /// Integer counterpart of AddDoubleResultValues, with the same slot offsets and names; negative
    /// values show the placeholder.
    /// </summary>
    protected void AddIntResultValues(string name, string dataKey, int burst)
    {
      IIntParameterArray resultArray = (IIntParameterArray) this.Data.SafeGet(dataKey);
      ResultValueEx maxValue = new ResultValueEx(name + "Max");
      maxValue.GetFunction = (Func<object>) (() => {
        return this.GetIntValue(resultArray[burst + 1], false);
      });
      this.AddValue((IViewValue) maxValue);
      ResultValueEx minValue = new ResultValueEx(name + "Min");
      minValue.GetFunction = (Func<object>) (() => {
        return this.GetIntValue(resultArray[burst + 2], false);
      });
      this.AddValue((IViewValue) minValue);
      ResultValueEx averageValue = new ResultValueEx(name + "Average");
      averageValue.GetFunction = (Func<object>) (() => {
        return this.GetIntValue(resultArray[burst + 3], false);
      });
      this.AddValue((IViewValue) averageValue);
    }

    /// <summary>
    /// Adds only the Max cell, reading the same burst + 1 slot and using the same name as
    /// AddDoubleResultValues.
    /// </summary>
    protected void AddMaxResultValue(string name, string dataKey, int burst)
    {
      IDoubleParameterArray resultArray = (IDoubleParameterArray) this.Data.SafeGet(dataKey);
      ResultValueEx maxValue = new ResultValueEx(name + "Max");
      maxValue.GetFunction = (Func<object>) (() => {
        return this.GetDoubleValue(resultArray[burst + 1], false);
      });
      this.AddValue((IViewValue) maxValue);
    }

    /// <summary>
    /// Adds only the Min cell from slot burst + 2.
    /// </summary>
    protected void AddMinResultValue(string name, string dataKey, int burst)
    {
      IDoubleParameterArray resultArray = (IDoubleParameterArray) this.Data.SafeGet(dataKey);
      ResultValueEx minValue = new ResultValueEx(name + "Min");
      minValue.GetFunction = (Func<object>) (() => {
        return this.GetDoubleValue(resultArray[burst + 2], false);
      });
      this.AddValue((IViewValue) minValue);
    }

    /// <summary>
    /// isNullString true makes this cell always show the placeholder, whatever the array holds.
    /// </summary>
    protected void AddAvgResultValue(string name, string dataKey, int burst, bool isNullString = false)
    {
      IDoubleParameterArray resultArray = (IDoubleParameterArray) this.Data.SafeGet(dataKey);
      ResultValueEx averageValue = new ResultValueEx(name + "Average");
      averageValue.GetFunction = (Func<object>) (() => {
        // Average reads offset burst + 3 here, the same slot the three-value methods read it from.
        return this.GetDoubleValue(resultArray[burst + 3], isNullString);
      });
      this.AddValue((IViewValue) averageValue);
    }

    protected void AddLabel(string name, Func<string> func, Func<ValueModifier<LocalLabelEx>> modifierFunc = null)
    {
      // A modifier requires the LocalLabelEx type, so one is built only when modifierFunc is
      // given; otherwise a plain LocalLabel is used.
      if (modifierFunc != null)
        this.AddValue((IViewValue) new LocalLabelEx(name)
        {
          LabelFunc = func,
          Modifier = modifierFunc()
        });
      else
        this.AddValue((IViewValue) new LocalLabel(name)
        {
          LabelFunc = func
        });
    }
  }
}
