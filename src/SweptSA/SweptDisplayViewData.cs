/*
 * Builds the display view data for swept measurements. The constructor first adds a selector, a
 * value and an on/off state for each kind of numbered line: display (amplitude), frequency and
 * time. It then adds a marker value and a marker-time value for each display trace, followed by
 * the spectrogram update, hue and coupling settings and Span. Marker values are named by trace
 * slot so that GpsaMeasDisplayViewModel's Toggle methods can find them.
 */
using Agilent.SA.Application.ResourceCatalog;
using System.Collections.Generic;
using Agilent.SA.Dsp;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using System;
using Units = Keysight.XFramework.Common.Units;

namespace Xsa.Presentation.SweptSA
{
  internal class SweptDisplayViewData : DisplayViewData
  {
    public SweptDisplayViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
    {
      // This state is read once and sets each marker's starting visibility; afterwards the Toggle
      // methods change it.
      var spectrogramVisible = Data.SafeGet<IBooleanParameter>("SpectrogramResultState");
      AddDisplayLines();
      base.AddEnumValue("TraceSelectionAxisType", typeof(TraceSelectionAxisType),
        () => SoftpanelResources.Methods.TraceSelection);
      var numberArray = Data.SafeGet<IIntParameterArray>("TraceNumberDisplayTraces");
      // Adds one marker pair per element of TraceNumberDisplayTraces. The index i picks the pair's
      // names, and the element's value picks which entry of the marker arrays the pair edits.
      for (int i = 0; i < numberArray.Size; i++)
      {
        var traceNumber = numberArray[i].Value;
        string traceMarkerLabel;
        string traceMarkerTimeUiLabel;
        // Slot mapping: 0 gives TraceMarker and TraceMarkerTimeUI, 1 the Pgram pair, 2 the Rt pair
        // and 3 the RtPgram pair. Any index above 3 falls to default and reuses slot 0's names, so
        // the name-matching Toggle methods would then change both.
        switch (i)
        {
          case 3:
            traceMarkerLabel = "TraceMarkerRtPgram";
            traceMarkerTimeUiLabel = "TraceMarkerTimeUIRtPgram";
            break;
          case 2:
            traceMarkerLabel = "TraceMarkerRt";
            traceMarkerTimeUiLabel = "TraceMarkerTimeUIRt";
            break;
          case 1:
            traceMarkerLabel = "TraceMarkerPgram";
            traceMarkerTimeUiLabel = "TraceMarkerTimeUIPgram";
            break;
          default:
            traceMarkerLabel = "TraceMarker";
            traceMarkerTimeUiLabel = "TraceMarkerTimeUI";
            break;
        }
        // The marker arrays are indexed by traceNumber, not by the loop index i.
        var markerValue = new NumericParamValue(Data.SafeGet<IIntParameterArray>("TraceMarkers"), traceNumber, traceMarkerLabel, true)
        {
          LabelFunc = SoftpanelResources.Methods.DisplayTrace,
          IsVisible = spectrogramVisible.Value
        };
        base.AddValue(markerValue);
        
        // "{0:F10}s" shows ten decimal places followed by "s"; for example, 0.0012 shows as
        // 0.0012000000s.
        var timeValue = new NumericParamValue(Data.SafeGet<ITimeParameterArray>("TraceMarkerTimeUIs"), traceNumber, traceMarkerTimeUiLabel, true)
        {
          LabelFunc = SoftpanelResources.Methods.TraceMarkerTimeUI,
          FormatString = "{0:F10}s",
          Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations),
          IsVisible = spectrogramVisible.Value
        };
        base.AddValue(timeValue);
      }
      base.AddOnOffValue("CoupleTraceMarker", () => SoftpanelResources.Methods.CoupleTraceMarker);
      base.AddNumericValue("UpdateFrequency", Units.NoUnits,
        () => SoftpanelResources.Methods.TracesPerUpdate);
      base.AddAutoManualValue("UpdateFrequencyAuto", null);
      base.AddOnOffValue("LimitSpectrogramUpdate", () => SoftpanelResources.Methods.FullDisplayUpdate1Line);
      base.AddNumericValue("SpectrogramHue", Units.NoUnits,
        () => SoftpanelResources.Methods.ReferenceHue);
      base.AddNumericValue("SpectrogramRefHuePosition", Units.NoUnits,
        () => SoftpanelResources.Methods.ReferenceHuePosn, valueConverter: new PercentConverter("{0}"));
      base.AddImmediateActionValue("SpectrogramAutoAdjustHuePosition", () => SoftpanelResources.Methods.AutoAdjustHuePosition);
      base.AddNumericValue("SpectrogramBottomHuePosition", Units.NoUnits,
        () => SoftpanelResources.Methods.BottomHuePosition, valueConverter: new PercentConverter("{0}"));
      base.AddOnOffValue("CoupleTracePosition", () => SoftpanelResources.Methods.CoupleDisplayTracePosition);
      // GpsaMeasDisplayViewModel's line-visibility properties look up this value by the name
      // "Span".
      base.AddNumericValue("Span", Units.Hz);
    }

    /// <summary>
    /// Each of the three line kinds gets a selector enum plus a numeric value and an on/off state.
    /// The value and state are indexed by the selected-line parameter, so they always edit
    /// whichever line is selected.
    /// </summary>
    private void AddDisplayLines()
    {
      var lines = Data.SafeGet<IAmplitudeParameterArray>("Defined Line Array");
      var numberProviders = new Dictionary<object, LabelProvider>();
      // Enum keys are zero-based indices and labels are one-based; with four lines, keys 0 to 3
      // are labeled 1 to 4.
      for (int i = 0; i < lines.Size; ++i)
      {
        // A fresh local per pass gives each label closure its own number; capturing the shared
        // loop variable i would make every label show lines.Size + 1.
        var lineNumber = i + 1; //they want it not zero based
        numberProviders.Add(i, new LabelProvider {LabelFunc = () => $"{SoftpanelResources.DisplayLine} {lineNumber}"});
      }
      var selectionValue = new EnumParamValue(Data, "SelectedDisplayLine", numberProviders)
      {
        LabelFunc = SoftpanelResources.Methods.SelectDisplayLine,
      };
      base.AddValue(selectionValue);
      // Only the display line passes the explicit names "DisplayLineValue" and "DisplayLineState";
      // the frequency and time lines use the constructors without a name.
      var lineValue = new NumericParamValue(lines, Data.SafeGet<IIntParameter>("SelectedDisplayLine"),
          "DisplayLineValue", true)
        {LabelFunc = SoftpanelResources.Methods.DisplayLine, Units = Units.ParseWithoutSemantics(UnitTerminations.AmplitudeTerminations)};
      base.AddValue(lineValue);
      var lineStateValue = new BooleanParamValue(Data.SafeGet<IBooleanParameterArray>("Defined Line State Array"),
        Data.SafeGet<IIntParameter>("SelectedDisplayLine"), "DisplayLineState")
      {
        InitLabelType = BoolLabelType.OnOff
      };
      base.AddValue(lineStateValue);

      var freqLines = Data.SafeGet<IFrequencyParameterArray>("Frequency Line Array");
      // A new dictionary is needed because the display-line selector was given the earlier one.
      numberProviders = new Dictionary<object, LabelProvider>();
      for (int i = 0; i < freqLines.Size; ++i)
      {
        var lineNumber = i + 1; //they want it not zero based
        numberProviders.Add(i, new LabelProvider { LabelFunc = () => $"{SoftpanelResources.FreqLine} {lineNumber}" });
      }
      selectionValue = new EnumParamValue(Data, "SelectedFreqLine", numberProviders)
      {
        LabelFunc = SoftpanelResources.Methods.SelectFreqLine
      };
      base.AddValue(selectionValue);
      lineValue = new NumericParamValue(freqLines, Data.SafeGet<IIntParameter>("SelectedFreqLine"))
        {LabelFunc = SoftpanelResources.Methods.FreqLine, Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations)};
      base.AddValue(lineValue);
      lineStateValue = new BooleanParamValue(Data.SafeGet<IBooleanParameterArray>("Frequency Line State Array"),
        Data.SafeGet<IIntParameter>("SelectedFreqLine"))
      {
        InitLabelType = BoolLabelType.OnOff
      };
      base.AddValue(lineStateValue);

      // Time lines follow the same selector, value and state pattern, with time units.
      var timeLines = Data.SafeGet<ITimeParameterArray>("Time Line Array");
      numberProviders = new Dictionary<object, LabelProvider>();
      for (int i = 0; i < timeLines.Size; ++i)
      {
        var lineNumber = i + 1; //they want it not zero based
        numberProviders.Add(i, new LabelProvider { LabelFunc = () => $"{SoftpanelResources.TimeLine} {lineNumber}" });
      }
      selectionValue = new EnumParamValue(Data, "SelectedTimeLine", numberProviders)
      {
        LabelFunc = SoftpanelResources.Methods.SelectTimeLine
      };
      base.AddValue(selectionValue);
      lineValue = new NumericParamValue(timeLines, Data.SafeGet<IIntParameter>("SelectedTimeLine"))
        {LabelFunc = SoftpanelResources.Methods.TimeLine, Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations)};
      base.AddValue(lineValue);
      lineStateValue = new BooleanParamValue(Data.SafeGet<IBooleanParameterArray>("Time Line State Array"),
        Data.SafeGet<IIntParameter>("SelectedTimeLine"))
      {
        InitLabelType = BoolLabelType.OnOff
      };
      base.AddValue(lineStateValue);
    }
  }
}
