/*
 * Static helpers that connect an EMI meter display and its controls to a measurement's data
 * dictionary. AddMetersViewModel looks up the amplitude, frequency, detector and bar-graph
 * parameters once. It then registers named values whose getter lambdas call the formatters and
 * calculators below, so each of three bars (indexes 0, 1 and 2) gets text, heights, visibility
 * flags and a limit status. The remaining helpers build a duration string, full-scale and
 * start/stop actions, a key map for trace results, and a result view model chosen by measurement
 * type. No state is kept between calls; each method works only on the arguments it receives.
 */
using Agilent.SA;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Dsp;
using Agilent.SA.GPSA;
using Agilent.SA.Graph;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.DisturbanceAnalyzer;
using Agilent.SA.Measurements.IFMonitorSpectrum;
using Agilent.SA.Serialize;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Agilent.SA.Vsa;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Keysight.XFramework;

namespace Xsa.Presentation.Utils
{
  public static class EmiDisplayUtil
  {

    /// <summary>
    /// Registers every meter entry for bars 0 to 2, so each parameter array read here must hold at
    /// least three elements. The limit-status entries index the arrays during registration; the
    /// other entries index them only when their getters run. arrowLineVisibility is captured once
    /// and ANDed with each bar's state. extendedMeter keeps detector names on one line; otherwise
    /// they are stacked one character per line.
    /// </summary>
    static public void AddMetersViewModel(ViewModelBase metersViewMode, IMeasurementEx measurement, bool arrowLineVisibility, bool extendedMeter = false)
    {
      // Every lambda below captures this dictionary, so the getters read current parameter values
      // each time they are evaluated, not values copied at registration.
      IDataDictionary Data = measurement.DataDictionary;
      var scalePerDivision = Data.SafeGet<RelativeAmplitudeParameter>("YScalePerDiv");
      var referenceLevel = Data.SafeGet<AmplitudeParameter>("ReferenceLevel");
      var yAxisUnit = Data.SafeGet<AmplitudeUnitParameter>("Y Axis Unit");
      var currentPowerArray = Data.SafeGet<AmplitudeParameterArray>(Names.CurrDetectorPower);
      var maxPowerArray = Data.SafeGet<AmplitudeParameterArray>(Names.MaxDetectorPower);
      var barGraphLimitAmplitude = Data.SafeGet<AmplitudeParameterArray>(Names.BargraphLimitAmplitude);
      var maximumDetectorPowerFrequency = Data.SafeGet<FrequencyParameterArray>(Names.MaxDetectorPowerFreq);
      // With the time-domain scan FPGA loaded, bar heights and limit status use the bar-power
      // array instead of the current detector power, except for the strip chart. The CurrPower
      // text values still read CurrDetectorPower through GetMeterCurrPower.
      if (FpgaUtil.TimeDomainScanFpgaIsLoaded && measurement.GetType() != typeof(Agilent.SA.Measurements.StripChart.StripChartMeasurement))
      {
        currentPowerArray = Data.SafeGet<AmplitudeParameterArray>(Names.CurrDetectorBarPower);
      }

      // This is an exact type comparison, so subclasses of MonitorSpectrumMeasurement keep the
      // default reference-level and scale parameters.
      if (measurement.GetType() == typeof(MonitorSpectrumMeasurement))
      {
        referenceLevel = Data.SafeGet<AmplitudeParameter>(Agilent.SA.Measurements.IFMonitorSpectrum.NameStrings.ReferenceLevel);
        scalePerDivision = Data.SafeGet<RelativeAmplitudeParameter>(Agilent.SA.Measurements.IFMonitorSpectrum.NameStrings.ScalePerDivison);
      }

      // Uses the frequency-scan flag when the dictionary contains it and falls back to
      // "DirtyMarker" otherwise. Either way the value is registered under the key "DirtyMarker",
      // so the view binds to one name.
      var dirtyMarkerName = Data.Contains(Agilent.SA.Measurements.FrequencyScan.NameStrings.MeterDirtyMarkerFlag)
          ? Agilent.SA.Measurements.FrequencyScan.NameStrings.MeterDirtyMarkerFlag
          : "DirtyMarker"; // dirty param is neeeded for IFMonSpec
      var dirtyMarker = Data.SafeGet<BooleanParameter>(dirtyMarkerName);
      metersViewMode.AddValue(new ComputedValue<bool>(Data, "DirtyMarker", null, dirtyMarker)
      {
        GetFunction = () => dirtyMarker.Value,
      });


      // The numeric text drops the unit. GetMeterCurrPower keeps only the part of the formatted
      // value before the first space.
      metersViewMode.AddValue(new ResultValueEx("CurrPower1") { GetFunction = () => GetMeterCurrPower(Data, 0) });
      metersViewMode.AddValue(new ResultValueEx("CurrPower2") { GetFunction = () => GetMeterCurrPower(Data, 1) });
      metersViewMode.AddValue(new ResultValueEx("CurrPower3") { GetFunction = () => GetMeterCurrPower(Data, 2) });

      metersViewMode.AddValue(new ResultValueEx("MaxPower1") { GetFunction = () => GetMaxDetectorPower(Data, 0) });
      metersViewMode.AddValue(new ResultValueEx("MaxPower2") { GetFunction = () => GetMaxDetectorPower(Data, 1) });
      metersViewMode.AddValue(new ResultValueEx("MaxPower3") { GetFunction = () => GetMaxDetectorPower(Data, 2) });

      // Detector labels are looked up on every evaluation. For a normal meter they come back
      // stacked vertically.
      metersViewMode.AddValue(new ResultValueEx("Bar1Det") { GetFunction = () => GetDetectorType(Data, 0, extendedMeter) });
      metersViewMode.AddValue(new ResultValueEx("Bar2Det") { GetFunction = () => GetDetectorType(Data, 1, extendedMeter) });
      metersViewMode.AddValue(new ResultValueEx("Bar3Det") { GetFunction = () => GetDetectorType(Data, 2, extendedMeter) });

      metersViewMode.AddValue(new ResultValueEx("YAxisUnit") { GetFunction = () => GetYAxisUnit(Data) });

      // Each string is built from that bar's max power and the frequency where it occurred. The Y
      // axis unit parameter is passed along with the frequency array, because the string includes
      // the formatted power.
      metersViewMode.AddValue(new ComputedValue<string>(Data, "MaxPowerFreq1", true, maximumDetectorPowerFrequency, yAxisUnit)
      {
        GetFunction = () => GetMaxMeterPowerFreq(Data, maximumDetectorPowerFrequency, 0)
      });

      metersViewMode.AddValue(new ComputedValue<string>(Data, "MaxPowerFreq2", true, maximumDetectorPowerFrequency, yAxisUnit)
      {
        GetFunction = () => GetMaxMeterPowerFreq(Data, maximumDetectorPowerFrequency, 1)
      });

      metersViewMode.AddValue(new ComputedValue<string>(Data, "MaxPowerFreq3", true, maximumDetectorPowerFrequency, yAxisUnit)
      {
        GetFunction = () => GetMaxMeterPowerFreq(Data, maximumDetectorPowerFrequency, 2)
      });

      // Heights are percentages of a ten-division scale ending at the reference level. For
      // example, with a reference of 80 and 10 per division, a power of 30 gives (30 − (−20)) /
      // 100 × 100 = 50.
      metersViewMode.AddValue(new ComputedValue<double>(Data, "Bar1Height", true, currentPowerArray, referenceLevel,
                                                          scalePerDivision)
      {
        GetFunction = () => GetBarHeightPercentage(currentPowerArray[0].Value, referenceLevel.Value, scalePerDivision.Value)
      });

      metersViewMode.AddValue(new ComputedValue<double>(Data, "Bar2Height", true,
                                                        currentPowerArray, referenceLevel, scalePerDivision)
      {
        GetFunction = () => GetBarHeightPercentage(currentPowerArray[1].Value, referenceLevel.Value, scalePerDivision.Value)
      });

      metersViewMode.AddValue(new ComputedValue<double>(Data, "Bar3Height", true,
                                                        currentPowerArray, referenceLevel, scalePerDivision)
      {
        GetFunction = () => GetBarHeightPercentage(currentPowerArray[2].Value, referenceLevel.Value, scalePerDivision.Value)
      });

      // The max-power markers use the same scale as the live bars, so a marker and its bar line up
      // whenever both hold the same power.
      metersViewMode.AddValue(new ComputedValue<double>(Data, "Bar1MaxPowerHeight", true, maxPowerArray, referenceLevel,
                                                        scalePerDivision)
      {
        GetFunction = () => GetBarHeightPercentage(maxPowerArray[0].Value, referenceLevel.Value, scalePerDivision.Value)
      });

      metersViewMode.AddValue(new ComputedValue<double>(Data, "Bar2MaxPowerHeight", true, maxPowerArray, referenceLevel,
                                                        scalePerDivision)
      {
        GetFunction = () => GetBarHeightPercentage(maxPowerArray[1].Value, referenceLevel.Value, scalePerDivision.Value)
      });

      metersViewMode.AddValue(new ComputedValue<double>(Data, "Bar3MaxPowerHeight", true, maxPowerArray, referenceLevel,
                                                        scalePerDivision)
      {
        GetFunction = () => GetBarHeightPercentage(maxPowerArray[2].Value, referenceLevel.Value, scalePerDivision.Value)
      });

      // The per-bar on/off flags gate almost every visibility value that follows, as well as the
      // limit status.
      var bargraphStateArray = Data.SafeGet<BooleanParameterArray>(Names.BargraphState);

      metersViewMode.AddValue(new BooleanParamValue(bargraphStateArray, 0, "Bar1Visibility"));
      metersViewMode.AddValue(new BooleanParamValue(bargraphStateArray, 1, "Bar2Visibility"));
      metersViewMode.AddValue(new BooleanParamValue(bargraphStateArray, 2, "Bar3Visibility"));

      var bargraphLimitArray = Data.SafeGet<BooleanParameterArray>(Names.BargraphLimitDisplay);

      // A limit line is shown only when limit display is on for that bar and the bar itself is on.
      metersViewMode.AddValue(new ComputedValue<bool>(Data, "Bar1LimitVisibility", true, bargraphLimitArray, bargraphStateArray)
      {
        GetFunction = () => GetVisibilityValue(bargraphLimitArray[0].Value, bargraphStateArray[0].Value)
      });

      metersViewMode.AddValue(new ComputedValue<bool>(Data, "Bar2LimitVisibility", true, bargraphLimitArray, bargraphStateArray)
      {
        GetFunction = () => GetVisibilityValue(bargraphLimitArray[1].Value, bargraphStateArray[1].Value)
      });

      metersViewMode.AddValue(new ComputedValue<bool>(Data, "Bar3LimitVisibility", true, bargraphLimitArray, bargraphStateArray)
      {
        GetFunction = () => GetVisibilityValue(bargraphLimitArray[2].Value, bargraphStateArray[2].Value)
      });

      // The arrow-line flag is the same for all three bars. Each bar's own state decides whether
      // its arrow actually appears.
      metersViewMode.AddValue(new ComputedValue<bool>(Data, "ArrowLine1Visibility", true, bargraphStateArray)
      {
        GetFunction = () => GetVisibilityValue(arrowLineVisibility, bargraphStateArray[0].Value)
      });

      metersViewMode.AddValue(new ComputedValue<bool>(Data, "ArrowLine2Visibility", true, bargraphStateArray)
      {
        GetFunction = () => GetVisibilityValue(arrowLineVisibility, bargraphStateArray[1].Value)
      });

      metersViewMode.AddValue(new ComputedValue<bool>(Data, "ArrowLine3Visibility", true, bargraphStateArray)
      {
        GetFunction = () => GetVisibilityValue(arrowLineVisibility, bargraphStateArray[2].Value)
      });

      // Screen annotations on or off is a single global switch. It is combined with each bar's
      // state.
      var screenAnnotState = Data.SafeGet<BooleanParameter>("ScreenAnnotState");

      metersViewMode.AddValue(new ComputedValue<bool>(Data, "Bar1AnnotVisibility", true, screenAnnotState, bargraphStateArray)
      {
        GetFunction = () => GetVisibilityValue(screenAnnotState.Value, bargraphStateArray[0].Value)
      });

      metersViewMode.AddValue(new ComputedValue<bool>(Data, "Bar2AnnotVisibility", true, screenAnnotState, bargraphStateArray)
      {
        GetFunction = () => GetVisibilityValue(screenAnnotState.Value, bargraphStateArray[1].Value)
      });

      metersViewMode.AddValue(new ComputedValue<bool>(Data, "Bar3AnnotVisibility", true, screenAnnotState, bargraphStateArray)
      {
        GetFunction = () => GetVisibilityValue(screenAnnotState.Value, bargraphStateArray[2].Value)
      });

      // The unit label stays visible as long as annotations are on and at least one of the three
      // bars is on.
      metersViewMode.AddValue(new ComputedValue<bool>(Data, "YUnitAnnotVisibility", true, screenAnnotState, bargraphStateArray)
      {
        GetFunction = () => GetYUnitVisibilityValue(screenAnnotState.Value, bargraphStateArray[0].Value,
                                                    bargraphStateArray[1].Value, bargraphStateArray[2].Value)
      });

      // Shows the center frequency with four significant digits, using the format set in
      // GetFormattedMeterFreq.
      var freq = Data.SafeGet<FrequencyParameter>("Center Frequency UI");
      metersViewMode.AddValue(new ComputedValue<string>(Data, "LeftFrequencyAnnotation", true, freq)
      {
        LabelFunc = SoftpanelResources.Methods.Freq,
        GetFunction = () => GetFormattedMeterFreq(freq.Value)
      });

      // The label gets a '#' prefix when RbwMode is false. The dependent parameters come from
      // RbwAnnotUtil for the "Center Frequency UI" frequency.
      var rbwParam = Data.SafeGet<IFrequencyParameter>("Resolution Band Width");
      metersViewMode.AddValue(new ComputedValue<string>(Data, "RbwAnnotation", true, RbwAnnotUtil.GetRbwDependentParams(Data, "Center Frequency UI"))
      {
        LabelFunc = () => GetRbwLabel(Data),
        GetFunction = () => rbwParam.FormattedValue
      });

      metersViewMode.AddValue(new NumericParamValue(Data, "Center Frequency UI")
      {
        LabelFunc = SoftpanelResources.Methods.Freq,
        Units = UnitTerminations.FrequencyUnits,
      });

      // RbwAnnotUtil configures this value before it is added under an explicit key. Adding it
      // first would register it without that configuration.
      var res = new NumericParamValue(Data, "Resolution Band Width")
      {
        LabelFunc = SoftpanelResources.Methods.ResBw,
        Units = UnitTerminations.FrequencyUnits
      };

      RbwAnnotUtil.SetRbwNumericParam(Data, res, "Center Frequency UI");
      metersViewMode.AddValue("Resolution Band Width", res);

      metersViewMode.AddValue(new BooleanParamValue(Data, "RbwMode", BoolLabelType.NotResolutionBandwidth));

      // The dependency arguments here are single array elements rather than whole arrays, so they
      // are indexed now. An array with fewer than three elements fails during registration.
      metersViewMode.AddValue(new ComputedValue<bool>(Data, "Bar1LimitStatus", true, currentPowerArray[0],
                                                      barGraphLimitAmplitude[0], bargraphStateArray[0], bargraphLimitArray[0])
      {
        GetFunction = () => GetLimitTestResult(currentPowerArray[0].Value, barGraphLimitAmplitude[0].Value,
                                               bargraphStateArray[0].Value, bargraphLimitArray[0].Value)
      });

      metersViewMode.AddValue(new ComputedValue<bool>(Data, "Bar2LimitStatus", true,
                                                        currentPowerArray[1], barGraphLimitAmplitude[1], bargraphStateArray[1], bargraphLimitArray[1])
      {
        GetFunction = () => GetLimitTestResult(currentPowerArray[1].Value, barGraphLimitAmplitude[1].Value,
                                               bargraphStateArray[1].Value, bargraphLimitArray[1].Value)
      });

      metersViewMode.AddValue(new ComputedValue<bool>(Data, "Bar3LimitStatus", true, currentPowerArray[2],
                                                        barGraphLimitAmplitude[2], bargraphStateArray[2], bargraphLimitArray[2])
      {
        GetFunction = () => GetLimitTestResult(currentPowerArray[2].Value, barGraphLimitAmplitude[2].Value,
                                               bargraphStateArray[2].Value, bargraphLimitArray[2].Value)
      });

      // Places the limit marker on the same ten-division scale as the bars. A limit above the
      // reference level is clamped to 100 percent.
      metersViewMode.AddValue(new ComputedValue<double>(Data, "Bar1LimitHeight", true, barGraphLimitAmplitude[0], referenceLevel,
                                                        scalePerDivision)
      {
        GetFunction = () => GetBarHeightPercentage(barGraphLimitAmplitude[0].Value, referenceLevel.Value, scalePerDivision.Value)
      });

      metersViewMode.AddValue(new ComputedValue<double>(Data, "Bar2LimitHeight", true,
                                                        barGraphLimitAmplitude[1], referenceLevel, scalePerDivision)
      {
        GetFunction = () => GetBarHeightPercentage(barGraphLimitAmplitude[1].Value, referenceLevel.Value, scalePerDivision.Value)
      });

      metersViewMode.AddValue(new ComputedValue<double>(Data, "Bar3LimitHeight", true,
                                                        barGraphLimitAmplitude[2], referenceLevel, scalePerDivision)
      {
        GetFunction = () => GetBarHeightPercentage(barGraphLimitAmplitude[2].Value, referenceLevel.Value, scalePerDivision.Value)
      });
    }

    /// <summary>
    /// Prefixes "#" to the localized RBW label whenever RbwMode is false. When it is true, the
    /// plain label is returned.
    /// </summary>
    private static string GetRbwLabel(IDataDictionary data)
    {
      var rbwMode = data.SafeGet<IBooleanParameter>("RbwMode");
      var sb = new StringBuilder();
      if (!rbwMode.Value)
      {
        sb.Append('#');
      }

      return sb.Append(SoftpanelResources.ResBw).ToString();
    }

    /// <summary>
    /// Returns the logical AND of the two flags, so both must be true for the element to show.
    /// </summary>
    public static bool GetVisibilityValue(bool state, bool barState)
    {
      if (state && barState)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// True when the global state is on and at least one of the three bars is on.
    /// </summary>
    public static bool GetYUnitVisibilityValue(bool state, bool bar1State, bool bar2State, bool bar3State)
    {
      if (state && (bar1State || bar2State || bar3State))
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Takes the token before the first space of the formatted power. For example, "-23.45 dBuV"
    /// gives "-23.45". A value with no space is returned whole.
    /// </summary>
    public static string GetMeterCurrPower(IDataDictionary data, int bar)
    {
      var currPowerArrayParam = data.SafeGet<AmplitudeParameterArray>(Names.CurrDetectorPower);
      return currPowerArrayParam[bar].FormattedValue.Split(' ')[0];
    }

    public static string GetMaxDetectorPower(IDataDictionary data, int bar)
    {
      var maxPowerArrayParam = data.SafeGet<AmplitudeParameterArray>(Names.MaxDetectorPower);
      return maxPowerArrayParam[bar].FormattedValue.Split(' ')[0];
    }

    /// <summary>
    /// Maps the bar's detector enum to a short display label. Values not listed trigger a debug
    /// assert and fall back to "Peak", so the meter still shows text.
    /// </summary>
    public static string GetDetectorType(IDataDictionary data, int det, bool extendedMeter)
    {
      var barGraphDetectorArray = data.SafeGet<EnumParameterArray>(Names.BargraphDetector);
      var detector = (Detector)((IDataObject)barGraphDetectorArray[det]).Value;
      string detectorString;
      switch (detector)
      {
        case Detector.Peak:
          detectorString = "Peak";
          break;
        case Detector.Average:
          detectorString = "Avg";
          break;
        case Detector.Sample:
          detectorString = "Sample";
          break;
        case Detector.NegPeak:
          detectorString = "Neg Pk";
          break;
        case Detector.EmiAverage:
          detectorString = "EMI Avg";
          break;
        case Detector.Rms:
          detectorString = "RMS Avg";
          break;
        case Detector.QuasiPeak:
          detectorString = "QP";
          break;
        default:
          AssertUtil.DebugAssert("Unexpected DetectorMode");
          detectorString = "Peak";
          break;
      }

      // The compact meter layout is narrow, so the label is stacked one character per line unless
      // the extended meter is used.
      return extendedMeter ? detectorString : AddNewLineBtwCharacters(detectorString);
    }

    /// <summary>
    /// Inserts '\n' after every character, including the last; the index advances by 2 because each
    /// insert lengthens the text by one. For example, "QP" becomes "Q\nP\n". An empty string is
    /// returned unchanged.
    /// </summary>
    public static string AddNewLineBtwCharacters(string text)
    {
      StringBuilder sb = new StringBuilder(text);
      var len = text.Length * 2;
      for (int i = 1; i < len; i += 2)
      {
        sb.Insert(i, '\n');
      }

      return sb.ToString();
    }

    /// <summary>
    /// The visible range runs from referenceLevel minus ten divisions up to referenceLevel. Values
    /// are clamped to 0 and 100. With a zero scale the bottom equals the top, so the result is 0 or
    /// 100 before any division happens.
    /// </summary>
    public static double GetBarHeightPercentage(double value, double referenceLevel, double scalePerDivision)
    {
      var divRef = 10.0D * scalePerDivision;
      var yTop = referenceLevel;
      var yBottom = referenceLevel - divRef;
      if (value <= yBottom)
      {
        return 0.0D;
      }
      if (value >= yTop)
      {
        return 100.0D;
      }
      return Math.Abs((value - yBottom) / divRef * 100.0D);
    }

    /// <summary>
    /// Takes the token after the first space of bar 0's formatted power, so that value must contain
    /// a space. The unit is then stacked vertically for the axis label.
    /// </summary>
    public static string GetYAxisUnit(IDataDictionary data)
    {
      var currPowerArrayParam = data.SafeGet<AmplitudeParameterArray>(Names.CurrDetectorPower);
      var yUnit = currPowerArrayParam[0].FormattedValue.Split(' ')[1];
      return AddNewLineBtwCharacters(yUnit);
    }

    /// <summary>
    /// The check is a strict greater-than, so a power exactly at the limit passes. A bar or limit
    /// that is turned off never reports a failure.
    /// </summary>
    public static bool GetLimitTestResult(double currentPower, double limit, bool BarState, bool LimitState)
    {
      bool limitStatus = false;
      if (BarState && LimitState && currentPower > limit)
      {
        limitStatus = true;
      }
      return limitStatus;
    }

    /// <summary>
    /// A temporary parameter is used only for its formatter. It gives four digits of accuracy
    /// followed by "Hz".
    /// </summary>
    public static string GetFormattedMeterFreq(double freq)
    {
      var targetParam = new FrequencyParameter();

      // set the format string required for the UFD
      targetParam.FormatString = "{0:A4}Hz";
      targetParam.Accuracy = new ComplexAccuracy(4);
      targetParam.Value = freq;
      return targetParam.FormattedValue;
    }

    /// <summary>
    /// Builds a five-line block: "Max", the max power number, "at", the frequency number, then the
    /// frequency unit. Both frequency parts come from splitting the formatted value at its space,
    /// so that value must contain one.
    /// </summary>
    private static string GetMaxMeterPowerFreq(IDataDictionary data, FrequencyParameterArray maxDetPowerFreqArray, int bar)
    {
      var sb = new StringBuilder();
      sb.Append("Max");
      sb.AppendLine();
      sb.Append(GetMaxDetectorPower(data, bar));
      sb.AppendLine();
      sb.Append("at");
      sb.AppendLine();
      sb.Append(maxDetPowerFreqArray[bar].FormattedValue.Split(' ')[0]);
      sb.AppendLine();
      sb.Append(maxDetPowerFreqArray[bar].FormattedValue.Split(' ')[1]);
      return sb.ToString();
    }

    /// <summary>
    /// Returns the four filter-bandwidth choices boxed as objects, in exactly the order they are
    /// added.
    /// </summary>
    public static List<object> GetFilterBWEnum(IDataDictionary data)
    {
      var filterBwEnumList = new List<object>();
      filterBwEnumList.Add(RbwFilterBw.Auto);
      filterBwEnumList.Add(RbwFilterBw.NonStandard);
      filterBwEnumList.Add(RbwFilterBw.Narrow);
      filterBwEnumList.Add(RbwFilterBw.Normal);
      return filterBwEnumList;
    }
    //DAN UI 
    public static string GetDurationValue(IDataDictionary data)
    {
      // Zero-pads each field to two digits, so 1, 5 and 9 give "01:05:09". Values of 100 or more
      // print all their digits.
      var sb = new StringBuilder();

      var hours = data.SafeGet<IIntParameter>(Agilent.SA.Measurements.DisturbanceAnalyzer.NameStrings.Hours);
      var minute = data.SafeGet<IIntParameter>(Agilent.SA.Measurements.DisturbanceAnalyzer.NameStrings.Minutes);
      var second = data.SafeGet<IIntParameter>(Agilent.SA.Measurements.DisturbanceAnalyzer.NameStrings.Seconds);
      sb.Append(string.Format("{0:00}", hours.Value));
      sb.Append(':');
      sb.Append(string.Format("{0:00}", minute.Value));
      sb.Append(':');
      sb.Append(string.Format("{0:00}", second.Value));
      return sb.ToString();

    }

    /// <summary>
    /// Adds a "FullScale" action that checks the action and its delegate when clicked, not when
    /// registered. The delegate is invoked with no arguments.
    /// </summary>
    public static void AddFullScale(ViewData viewData, ImmediateAction action)
    {
      viewData.AddValue(new ActionValue("FullScale")
      {
        LabelFunc = SoftpanelResources.Methods.FullScale,
        Action = () =>
        {
          if (action != null && action.CallbackDelegate != null)
          {
            action.CallbackDelegate.DynamicInvoke();
          }
        },
      });
    }

    /// <summary>
    /// The modifier is driven by isStart and swaps the label between Start and Stop. A click passes
    /// the current isStart value on without a measurement, so the DAN checks in OnStartStop are
    /// skipped.
    /// </summary>
    public static void AddStartStop(ViewData viewData, ImmediateAction action, IBooleanParameter isStart)
    {
      viewData.AddValue(new ActionValue("Start")
      {
        LabelFunc = SoftpanelResources.Methods.Start,
        Action = () =>
        {
          OnStartStop(action, isStart.Value);
        },
        Modifier = new ValueModifier<ActionValue>(av =>
        {
          if (isStart.Value)
          {
            av.LabelFunc = SoftpanelResources.Methods.Stop;
          }
          else
          {
            av.LabelFunc = SoftpanelResources.Methods.Start;
          }
        },
        isStart)
      });
    }

    public static void OnStartStop(ImmediateAction action, bool isStart)
    {
      OnStartStop(action, isStart, null);
    }
    /// <summary>
    /// The delegate receives isStart unchanged, unless a DanMeasurement is given and isStart is
    /// false. In that case a failed input-coupling check, or a declined confirmation, returns
    /// before anything is invoked.
    /// </summary>
    public static void OnStartStop(ImmediateAction action, bool isStart, IMeasurementEx meas)
    {
      bool isStartEx;
      if (isStart)
      {
        isStartEx = true;
      }
      else
      {
        // This is an exact type match. Because of short-circuit evaluation, ConfirmToProceed runs
        // only when the input coupling check passes.
        if (meas != null && meas.GetType() == typeof(DanMeasurement))
        {
          var danMeasurement = (DanMeasurement)meas;
          if (!danMeasurement.UseValidInputCoupling() || !danMeasurement.ConfirmToProceed())
          {
            return;
          }
        }
        isStartEx = false;
      }

      if (action != null && action.CallbackDelegate != null)
      {
        // The callback is invoked with one boolean argument, so its delegate must accept exactly
        // that signature.
        action.CallbackDelegate.DynamicInvoke(isStartEx);
      }
    }

    /// <summary>
    /// Maps view-side keys to dictionary parameter names. Two keys depend on whether the dictionary
    /// is named "MONitor", which selects the monitor spectrum's reference-level and scale names.
    /// </summary>
    public static ValuesInfo GenerateTraceResultValuesInfo(IDataDictionary data)
    {
      var vi = new ValuesInfo();

      vi.KeyMap.Add("Start Frequency UI", "Start Frequency");
      vi.KeyMap.Add("Stop Frequency UI", "Stop Frequency");
      vi.KeyMap.Add("ViewSpan", "Span");
      vi.KeyMap.Add("RbwMode", "RbwMode");
      vi.KeyMap.Add("YAxisUnit", "Y Axis Unit");
      vi.KeyMap.Add("YScaleType", "Y Scale Type");
      vi.KeyMap.Add("InputZ", "Impedance");
      vi.KeyMap.Add("TraceAnnotState", "TraceAnnotState");

      if (data.Name == "MONitor")
      {
        vi.KeyMap.Add("ReferenceLevel", Agilent.SA.Measurements.IFMonitorSpectrum.NameStrings.ReferenceLevel);
        vi.KeyMap.Add("ScalePerDivision", Agilent.SA.Measurements.IFMonitorSpectrum.NameStrings.ScalePerDivison);
      }
      else
      {
        vi.KeyMap.Add("ReferenceLevel", "ReferenceLevel");
        vi.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
      }

      // The preamp choices for "InternalPreampBandScan" are built from the current dictionary, so
      // they reflect the state at the time of this call.
      var preampEntries = AmplitudePanelUtils.ConstructPreampEntries(data);
      vi.EnumTypeDictionary.Add("InternalPreampBandScan", preampEntries);


      // for TDScan's Freq Scan
      vi.ExcludeKeys.Add("Frequency Offset");
      return vi;
    }

    /// <summary>
    /// Any FreqScanMeasurement, including subclasses, gets the scan result view; every other
    /// measurement gets the IF monitor spectrum view. Both views use a "Trace" child locator and
    /// hide the menu drop-down.
    /// </summary>
    public static IViewModel CreateResultView(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
      ServiceContext serviceContext, bool showLimitLineCircle = true)
    {
      var resultValues = GenerateTraceResultValuesInfo(viewData.Data);
      if (viewData.Measurement is Agilent.SA.Measurements.FrequencyScan.FreqScanMeasurement)
      {
        return new Xsa.Presentation.Emi.FrequencyScan.ScanResultViewModel(viewData, resultValues, parent,
            viewLocator.CreateChild("Trace"), serviceContext)
        {
          ShowLimitLineCircle = showLimitLineCircle,
          IsMenuDropDownVisible = false
        };
      }

      return new Xsa.Presentation.Emi.IfMonitorSpectrum.IfMonSpectrumResultViewModel(viewData, resultValues, parent, viewLocator.CreateChild("Trace"), serviceContext)
      {
        ShowLimitLineCircle = showLimitLineCircle,
        IsMenuDropDownVisible = false
      };
    }
  }
}
