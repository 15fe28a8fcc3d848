namespace Xsa.Presentation.Trfl
{
  using Agilent.SA.InstInterfaces;
  using DS = Agilent.SA.DSP.ProcessingServices;
  using CDF = Agilent.SA.DSP.Common.ElementFramework;
  using Keysight.XFramework.Presentation;
  using SA = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;
  using Keysight.XFramework.Common;
  using DP = Keysight.SA.Data;
  using DIMeas = Agilent.SA.Dsp.InstrumentModel.Measurement;
  using System.Xml.Serialization;

  /// <summary>
  /// Trfl Meas Setup View Data class implementation.  This will create the necessary DataModel view
  /// data classes that serves as the view model for the TrflMeasSetupHardkeyPanelViewModel
  /// View Model class.
  /// </summary>
  public class TrflMeasSetupViewData : PowerMeterSensorMeasSetupViewData
  {
    // constructor
    public TrflMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) :
      base(meas, info, serviceContext)
    {
      // The settings tab is added on top of the power-meter sensor setup that the base provides.
      var childVD = new MeasSetupSettingsViewData(meas, info, this.ServiceContext);
      AddChild(MeasSetupHardkeyPanelViewModel.SettingsTab, childVD);
    }
  }
}
