/*
 * Builds the top-level view data for the log plot measurement. Initialize runs the base setup,
 * then creates each panel's view data in a fixed order. Each builder fills a ValuesInfo with key
 * renames, label functions, enum lists, visibility flags or misc items, and then constructs the
 * panel from it. The sweep and trigger builders override the base versions. The amplitude panel is
 * adjusted after construction to show the reference level in dBc/Hz. The meas bar gets a callback
 * that shows the pass/fail annotation only while a limit is active.
 */
using Agilent.SA.Measurements.LogPlot;
using System;
using Keysight.XFramework.Common;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Xsa.Presentation.Utils;
using System.Collections.Generic;

using Keysight.XFramework.Presentation;
using Agilent.SA.Types;


namespace Xsa.Presentation.LogPlot
{
   public class LogPlotViewData : MeasurementViewDataEx
   {
      public LogPlotViewData(IMeasurementEx measurement, ValuesInfo info, ServiceContext serviceContext) : base (measurement, info, serviceContext)
      {
      }

      /// <summary>
      /// Runs the base initialization first, then assigns each panel property in turn.
      /// </summary>
      protected override void Initialize()
      {
         base.Initialize();
         AddFrequencyViewData();
         AddTriggerViewData();
         AddAmplitudeViewData(); 
         AddMeasSetupViewData();
         AddInputOutputViewData(true);
         AddSweepViewData();
         AddDisplayViewData();
         AddMeasBarViewData();   
      }

      /// <summary>
      /// Renames the sweep mode and trace points keys, and maps Restart and Pause to null in this
      /// panel's key map.
      /// </summary>
      protected override void AddSweepViewData()
      {
         var info = new ValuesInfo();
         info.KeyMap.Add("SweepMeasure", "Continuous Mode" );
         info.KeyMap.Add("Restart", null);
         info.KeyMap.Add("Pause", null);
         info.KeyMap.Add("SweepPoints", NameStrings.TracePointsUI);
         this.Sweep = new SweepViewData(this.Measurement, info, ServiceContext);
      }

      /// <summary>
      /// The center key is labeled as carrier frequency, and the start/stop keys use offset names
      /// and labels, so the range is shown as offsets around the carrier.
      /// </summary>
      private void AddFrequencyViewData()
      {
         var info = new ValuesInfo();
         info.KeyMap.Add("CenterFrequency", "Center Frequency");
         info.KeyMap.Add("SignalTrackState", "SignalTracking");
         info.KeyMap.Add("AutoTune", "AutoTuneAction");
         info.KeyMap.Add("StartFrequency", NameStrings.StartOffset);
         info.KeyMap.Add("StopFrequency", NameStrings.StopOffset);
         info.KeyMap.Add("TrackingSpan","TrackingSpan");
         info.KeyMap.Add("TrackingSpanAuto", "TrackingSpanAuto");
         info.KeyMap.Add("TrackingAccuracy","TrackingAccuracy");

         info.LabelFuncs.Add("CenterFrequency", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.CarrierFrequency);
         info.LabelFuncs.Add("SignalTrackState", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.SignalTracking);
         info.LabelFuncs.Add("StartFrequency", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.StartOffset);
         info.LabelFuncs.Add("StopFrequency", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.StopOffset);

         FrequencyViewData viewData = new FrequencyViewData(this.Measurement, info, ServiceContext);

         this.Frequency  = viewData;
      }

      private void AddDisplayViewData()
      {
         this.Display = new DisplayViewData(this.Measurement, new ValuesInfo(), ServiceContext);
      }

      /// <summary>
      /// Adds the default trigger sources through the BBIQ-checking helper, along with periodic
      /// sync and gate source lists.
      /// </summary>
      protected override void AddTriggerViewData()
      {
         ValuesInfo info = new ValuesInfo();
         this.AddTriggerSourcesAndCheckBbiq(info, TriggerViewData.TriggerDefaultSourceList);
         info.MiscItems.Add("PeriodicSyncSrc", PeriodicSyncViewData.DefaultPeriodicSyncSrcList(this.Data));
         info.MiscItems.Add("PeriodicRfBurstItems", PeriodicSyncViewData.GenerateDefaultPeriodicRfBurstItems(true));
         info.MiscItems.Add("GateSource", GateViewData.DefaultGateSourceList);
         // Every gate-related value is marked hidden here, even though a GateViewData is still
         // built and attached below.
         info.VisibleState.Add("GateView", false);
         info.VisibleState.Add("GateDelay", false);
         info.VisibleState.Add("GateLength", false);
         info.VisibleState.Add("GateMethod", false);
         info.VisibleState.Add("GateControl", false);
         info.VisibleState.Add("GateHoldoff", false);
         info.VisibleState.Add("GateHoldoffAuto", false);
         info.VisibleState.Add("GateDelayCompensation", false);
         info.VisibleState.Add("GateViewSweepTime", false);
         info.VisibleState.Add("GateViewStartTime", false);
         // The same info instance is passed to the trigger, gate and periodic sync view data, so
         // the sources and visibility flags above reach all three.
         this.Trigger = new TriggerViewData(this.Measurement, info, ServiceContext, true)
         {
             GateViewData = new GateViewData(Measurement, info, ServiceContext),
             PeriodicSyncViewData = new PeriodicSyncViewData(Measurement, info, ServiceContext)
         };
      }

      private void AddAmplitudeViewData()
      {
         var info = new ValuesInfo();
         info.KeyMap.Add("ReferenceLevel", "YRefValue");
         info.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
         info.KeyMap.Add("YRefPosition", "YRefPosition");
         // The default amplitude key map is added after the three explicit reference-level and
         // scale entries.
         AmplitudePanelUtils.AddDefaultKeyMap(info, this.Measurement.DataDictionary, true);
         var entries = Xsa.Presentation.Utils.AmplitudePanelUtils.ConstructYRefPositionEntries();
         info.EnumTypeLists.Add("YRefPosition", entries);
         List<object> entries1 = new List<object>();
         entries1.Add(MechAttenStep.Fixed10dB);//82332A option 063
         entries1.Add(MechAttenStep.Fixed2dB);//MXA
         info.EnumTypeLists.Add("MechanicalAttenStepEnum", entries1);
         // After construction, the reference level's converter and units are replaced with a
         // single dBc/Hz unit at two decimals. The `as` casts assume the entry is a
         // NumericParamValue; any other type would make them null and throw.
         this.Amplitude = new AmplitudeViewData(this.Measurement, info, ServiceContext);

         (this.Amplitude["ReferenceLevel"] as NumericParamValue).Converter = new Xsa.Presentation.SingleUnitConverter("dBc/Hz", "{0:f2}");
         (this.Amplitude["ReferenceLevel"] as NumericParamValue).Units = Units.ParseWithoutSemantics(new[]{"dBc/Hz"});
      }

      private void AddMeasSetupViewData()
      {
         var info = new ValuesInfo();
         // One info instance serves both the log plot setup and the advanced setup data. The
         // advanced values are merged in after the setup's own values.
         var meassetup = new LogPlotMeasSetupViewData(this.Measurement, info, ServiceContext);
         meassetup.Merge(new MeasSetupAdvancedViewData(this.Measurement, info, ServiceContext), null, null);

         this.MeasSetup = meassetup;
      }

      private void AddMeasBarViewData()
      {
         var info = new ValuesInfo();
         info.KeyMap.Add("CenterFrequency", "Center Frequency");
         info.LabelFuncs.Add("CenterFrequency", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.CarrierFrequency);
         info.LabelFuncs.Add("CenterFrequencyAnnotationKey", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.CarrierFreq );
         info.KeyMap.Add( "SignalTrackState", "SignalTracking");
         info.LabelFuncs.Add("SigTrackAnnotation", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.SigTracking);
         info.LabelFuncs.Add("SignalTrackState", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.SignalTracking);
         info.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten" );
         info.KeyMap.Add("ElectricalAtten", "Electrical Atten");
         info.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
         info.KeyMap.Add("IfGainState", "IfPathSelectable");
         info.KeyMap.Add("Pause", null);
         info.MiscItems.Add("UsingGateState", true);
         // The method is stored as a Func<bool> delegate, so visibility is worked out each time it
         // is queried rather than once here.
         info.MiscItems.Add("PassFailVisible", (Func<bool>)IsPassFailAnnotationVisible);

         MeasBarViewData measBarViewData = new MeasBarViewData(this.Measurement, info, ServiceContext);

         this.MeasBar = measBarViewData;
      }

      /// <summary>
      /// Returns true unless the limits handler reports LimitType.Off.
      /// </summary>
      private bool IsPassFailAnnotationVisible()
      {
         var measurement = this.Measurement.GetInterface<ILogPlotLimitsHandler>();
         return measurement.CLimit() != LimitType.Off;
      }
   }
}
