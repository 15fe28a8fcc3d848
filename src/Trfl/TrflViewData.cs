/*
 * Assembles the view data sections for the tuned RF level measurement. After the base
 * initialization, Initialize creates the frequency, amplitude, meas setup, sweep, input/output,
 * display and meas bar sections, and the views later bind to these. Amplitude and meas setup
 * receive the same ValuesInfo instance, so the key map entries added for amplitude are still
 * present when meas setup is built. The other sections each build their own ValuesInfo.
 */
namespace Xsa.Presentation.Trfl
{
  using Keysight.XFramework.Presentation;
  using SA = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;
  using Keysight.XFramework.Common;
  using DP = Keysight.SA.Data;
  using Agilent.SA.InstInterfaces;
  using Agilent.SA.Application;
  using Xsa.Presentation.Utils;

  /// <summary>
  /// ViewData for Trfl measurement
  /// </summary>
  public class TrflViewData : MeasurementViewDataEx
  {
    // constructor
    public TrflViewData(IMeasurementEx meas,
      ValuesInfo info, ServiceContext serviceContext)
      : base(meas, info, serviceContext)
    {
    }

    protected override void Initialize()
    {
      base.Initialize();
      this.AddFrequencyViewData();
      // This call has to come before AddMeasSetupViewData, because both use this.ValuesInfo and
      // the amplitude step adds its entries to it.
      this.AddAmplitudeViewData(this.ValuesInfo);
      this.AddMeasSetupViewData(this.ValuesInfo);
      this.AddSweepViewData();
      this.AddInputOutputViewData(false);
      this.AddDisplayViewData();
      this.AddMeasBarViewData();
    }

    private void AddFrequencyViewData()
    {
      var info = new ValuesInfo();
      // Maps the center frequency key to the name "Center Frequency" and excludes "Frequency
      // Offset" from this section.
      info.KeyMap.Add(UiMsmtKeys.CenterFrequency,"Center Frequency");
      info.ExcludeKeys.Add("Frequency Offset");
      this.Frequency = new FrequencyViewData(this.Measurement, info, this.ServiceContext);
    }

    private void AddAmplitudeViewData(ValuesInfo info)
    {
      // internal preamp band enum entry required
      info.KeyMap.Add(MmrAmptd.Key.InternalPreampBand, "Internal Preamp Band");

      // internal preamp enum entry
      info.KeyMap.Add(MmrAmptd.Key.InternalPreamp, "Internal Preamp");
      // The preamp band entries are built from the current data model. They go into
      // EnumTypeDictionary, whereas the microwave path entries below go into EnumTypeLists.
      var preampEntries =AmplitudePanelUtils.ConstructPreampEntries(this.Data);
      info.EnumTypeDictionary.Add(MmrAmptd.Key.InternalPreampBand, preampEntries);

      info.KeyMap.Add(MmrAmptd.Key.MicrowavePathControl, "Microwave Path Control");
      var entries = AmplitudePanelUtils.ConstructMicrowavePathControlEntries(this.Data);
      info.EnumTypeLists.Add(MmrAmptd.Key.MicrowavePathControl, entries);

      var amptd = new MmrAmptdViewData(this.Measurement, info, this.ServiceContext);
      this.Amplitude = amptd;
    }

    private void AddMeasSetupViewData(ValuesInfo info)
    {
      var measSetupVD = new TrflMeasSetupViewData(this.Measurement, info, this.ServiceContext);
      this.MeasSetup = measSetupVD;
    }

    private void AddDisplayViewData()
    {
      ValuesInfo info = new ValuesInfo();
      this.Display = new DisplayViewData(this.Measurement, info, this.ServiceContext);
    }

    private void AddMeasBarViewData()
    {
      var info = new ValuesInfo();
      // The meas bar leaves out the preamp and IF gain annotations, and maps the mechanical
      // attenuation key without auto to "Mechanical Atten".
      info.ExcludeKeys.Add("PreampAnnotation");
      info.ExcludeKeys.Add("IfGainAnnotation");
      info.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
      info.KeyMap.Add(UiMsmtKeys.CenterFrequency,"Center Frequency");
      
      var viewData = new TrflMeasBarViewData(this.Measurement, info, this.ServiceContext);
      this.MeasBar = viewData;
    }
  }
}
