/*
 * Builds the view data for each panel of the noise figure measurement (amplitude, bandwidth,
 * sweep, frequency, setup, measurement bar, display, trace and input/output) and stores each one
 * in a base-class property. Initialize calls the builders in a fixed order because later builders
 * read properties that earlier ones set: frequency merges the sweep view data, and the measurement
 * bar merges sections of the setup view data. Most builders create their own ValuesInfo, filling
 * its key map, label functions and enum lists. The setup and display builders share the ValuesInfo
 * property, so keys that setup adds to it are also present when display is built.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.NoiseFigure;
using Keysight.XFramework.Common;
using System;
using System.Collections.Generic;
using Keysight.XFramework;

namespace Xsa.Presentation.NoiseFigure
{
  internal class NoiseFigureMeasViewData : MeasurementViewDataEx
  {
    public NoiseFigureMeasViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
      : base(meas, info, serviceContext)
    {
    }

    /// <summary>
    /// The order matters: Sweep must be set before the frequency builder merges it, and MeasSetup
    /// must be set before the measurement bar builder reads its setup sections.
    /// </summary>
    protected override void Initialize()
    {
      base.Initialize();

      this.AddAmplitudeViewData();
      this.AddBandWidthViewData();
      this.AddSweepViewData();
      this.AddFrequencyViewData();
      this.AddMeasSetupViewData(ValuesInfo);
      this.AddMeasBarViewData();
      this.AddDisplayViewData();
      this.AddTraceViewData();
      this.AddInputOutputViewData(true);
    }

    private void AddTraceViewData()
    {
      // The trace gets an empty ValuesInfo, so it has no key renames, label functions or
      // exclusions.
      NfigTraceViewData traceViewData = new NfigTraceViewData(Measurement, new ValuesInfo(), ServiceContext);

      Trace = traceViewData;
    }

    private void AddFrequencyViewData()
    {
      FrequencyViewData frequencyViewData = new FrequencyViewData(Measurement, ValuesInfo, ServiceContext);
      List<string> sweepExcludedList = new List<string>();
      sweepExcludedList.Add("Sweep Points");
      // The frequency panel takes on the sweep settings except "Sweep Points".
      frequencyViewData.Merge((ViewData)Sweep, null, sweepExcludedList);

      Frequency = frequencyViewData;
    }

    private void AddMeasBarViewData()
    {
      ValuesInfo measBarInfo = new ValuesInfo();
      // Both the attenuation key and PowerRange map to the same "Mechanical Atten" name.
      measBarInfo.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
      measBarInfo.KeyMap.Add("PowerRange", "Mechanical Atten");
      // The delegate is stored rather than its result, so the limit count is checked each time the
      // item is invoked, not once here.
      measBarInfo.MiscItems.Add("PassFailVisible", (Func<bool>) IsPassFailAnnotationVisible);

      measBarInfo.LabelFuncs.Add("MechanicalAttenWithoutAuto", SoftpanelResources.Methods.Attenuation);

      NfigMeasBarViewData measBarViewData = new NfigMeasBarViewData(Measurement, measBarInfo, ServiceContext);
      // If MeasSetup is not an NfigMeasSetupViewData, the `as` cast gives null and the next line
      // throws NullReferenceException.
      NfigMeasSetupViewData measSetupViewData = MeasSetup as NfigMeasSetupViewData;
      DutSetupViewData dutSetupViewData = measSetupViewData.MeasSetupSettingsViewData.DutSetupViewData;
      // These DUT setup keys are kept off the measurement bar; the rest of the DUT setup is merged
      // in.
      List<string> dutSetupExcludedList = new List<string>();
      dutSetupExcludedList.Add("SysDownConv");
      dutSetupExcludedList.Add("SystDownConvSideband");
      dutSetupExcludedList.Add(Agilent.SA.Names.NFSysLOFreqMode);
      dutSetupExcludedList.Add("LOFixedFreqSystDownConv");
      dutSetupExcludedList.Add("IFFixedFreqSystDownConv");
      dutSetupExcludedList.Add("DUT");
      dutSetupExcludedList.Add("DutSidebandAnnot");
      dutSetupExcludedList.Add("DownconvSideband");
      dutSetupExcludedList.Add("UpConvSideband");
      dutSetupExcludedList.Add("DutSidebandDep");
      dutSetupExcludedList.Add("LOFreqMode");
      dutSetupExcludedList.Add("Context");

      // Three setup sections are merged in turn: DUT setup, then the general setup settings
      // without the sweep average keys, then the calibration setup without ApplyCal.
      measBarViewData.Merge(dutSetupViewData, null, dutSetupExcludedList);

      List<string> measSetupSettingExcludedList = new List<string>();
      measSetupSettingExcludedList.Add("Sweep Average Number");
      measSetupSettingExcludedList.Add("Sweep Average State");

      measBarViewData.Merge(measSetupViewData.MeasSetupSettingsViewData, null, measSetupSettingExcludedList);

      List<string> calSetupExcludedList = new List<string>();
      calSetupExcludedList.Add("ApplyCal");

      measBarViewData.Merge(measSetupViewData.CalSetupViewData, null, calSetupExcludedList);

      MeasBar = measBarViewData;
    }

    private void AddAmplitudeViewData()
    {
      ValuesInfo ampInfo = new ValuesInfo();
      ampInfo.KeyMap.Add("ReferenceLevel", NameStrings.noiseFigureYRefValue);
      ampInfo.KeyMap.Add("ScalePerDivision", NameStrings.noiseFigureYScalePerDiv);
      ampInfo.KeyMap.Add("YRefPosition", NameStrings.noiseFigureRefPosition);
      ampInfo.KeyMap.Add("YAutoScaling", NameStrings.AutoScaling1);
      ampInfo.KeyMap.Add("PowerRange", "Mechanical Atten");

      // The list order Top, Center, Bottom sets which reference position values are listed for
      // YRefPosition.
      List<object> yRefPos = new List<object>();
      yRefPos.Add(NoiseFigureEnums.RefPosition.Top);
      yRefPos.Add(NoiseFigureEnums.RefPosition.Center);
      yRefPos.Add(NoiseFigureEnums.RefPosition.Bottom);
      ampInfo.EnumTypeLists.Add("YRefPosition", yRefPos);

      ampInfo.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
      ampInfo.LabelFuncs.Add("MechanicalAttenWithoutAuto", SoftpanelResources.Methods.Attenuation);

      ampInfo.KeyMap.Add("InternalPreamp", "Internal Preamp Auto");
      ampInfo.KeyMap.Add("InternalPreampBand", "Internal Preamp");

      // Keyed by boolean so that a true band setting is labelled On and a false one Off.
      Dictionary<object, LabelProvider> internalPreampEnabledLabels = new Dictionary<object, LabelProvider>
      {
        { true,  new LabelProvider {LabelFunc = SoftpanelResources.Methods.On}},
        { false, new LabelProvider {LabelFunc = SoftpanelResources.Methods.Off}}
      };

      ampInfo.EnumTypeDictionary.Add("InternalPreampBand", internalPreampEnabledLabels);

      // The signal path shares ampInfo and is added to its MiscItems before AmplitudeViewData is
      // built, so the item is already there when that object receives ampInfo.
      SignalPathViewData signalPath = new NfigSignalPathViewData(Measurement, ampInfo, ServiceContext);
      ampInfo.MiscItems.Add(AmplitudeViewData.AmplitudeSignalPathViewData, signalPath);

      NfigAmpYScaleViewData ampYScale = new NfigAmpYScaleViewData(Measurement, ampInfo, ServiceContext);

      // YScale is assigned after construction, so the cast to AmplitudeViewData is needed because
      // the Amplitude property is not typed as that class.
      Amplitude = new AmplitudeViewData(Measurement, ampInfo, ServiceContext);
      (Amplitude as AmplitudeViewData).YScale = ampYScale;
    }

    private void AddBandWidthViewData()
    {
      ValuesInfo bandWidthInfo = new ValuesInfo();
      bandWidthInfo.KeyMap.Add("Rbw", "Resolution Band Width");
      bandWidthInfo.KeyMap.Add("RbwMode", "Resolution Bandwidth Auto");

      BandwidthViewData bandWidth = new BandwidthViewData(Measurement, bandWidthInfo, ServiceContext);
      BandWidth = bandWidth;
    }

    protected override void AddSweepViewData()
    {
      // Overrides the base builder and passes no ValuesInfo, so the sweep view data gets no key
      // renames.
      Sweep = new SweepViewData(Measurement, null, ServiceContext);
    }

    private void AddMeasSetupViewData(ValuesInfo info)
    {
      // Writes into the shared ValuesInfo rather than a new one, so these keys and the
      // SourceOrderSelected exclusion stay in it after setup is built.
      info.KeyMap.Add("ExtDeviceLanAddress", NameStrings.NoiseFigureExtLOLanAddress);
      info.KeyMap.Add("ExtDeviceManufacturerList", NameStrings.NoiseFigureExtLOManufactorList);
      info.KeyMap.Add("ExtDeviceSerialNumberList", NameStrings.NoiseFigureExtLOSerialNumberList);
      info.KeyMap.Add("ExtDeviceModelList", NameStrings.NoiseFigureExtLOModelList);
      info.KeyMap.Add("ExtDeviceVisaAddressList", NameStrings.NoiseFigureExtLOAddressList);
      info.KeyMap.Add("ExtDeviceCount", NameStrings.NoiseFigureExtLOCount);
      info.KeyMap.Add("ExtDeviceGpibAddress", NameStrings.NoiseFigureExtLOGpibAddress);
      info.LabelFuncs.Add("SelectSource", SoftpanelResources.Methods.ExtLOSelectSourceAsDutLO);
      info.ExcludeKeys.Add("SourceOrderSelected");

      NfigMeasSetupViewData measSetupViewData = new NfigMeasSetupViewData(Measurement, info, ServiceContext);
      MeasSetup = measSetupViewData;
    }

    private void AddDisplayViewData()
    {
      NfigDisplayViewData displayViewData = new NfigDisplayViewData(Measurement, ValuesInfo, ServiceContext);

      Display = displayViewData;
    }

    /// <summary>
    /// Shows the pass/fail annotation only when there are limit lines: with no limit handler, or
    /// when CLimit returns 0, the result is false; a count of 2 gives true.
    /// </summary>
    private bool IsPassFailAnnotationVisible()
    {
      var isVisible = false;

      INoiseFigureLimitHandler limitHandler = Measurement.GetInterface<INoiseFigureLimitHandler>();

      if (limitHandler != null)
      {
        var totalLineCounts = limitHandler.CLimit();
        isVisible = (totalLineCounts > 0);
      }

      return isVisible;
    }
  }
}
