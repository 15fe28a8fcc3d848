/*
 * Assembles the panel view data for the TOI measurement. Initialize creates the frequency,
 * amplitude, bandwidth, setup, sweep, display, trigger and input/output view data, plus the
 * measurement bar, each from the measurement and a ValuesInfo. Each ValuesInfo key map pairs a
 * panel key with a data dictionary name. Its enum lists supply the selectable items. The sweep
 * info is adjusted through the CreateSweepInfo override.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application;

namespace Xsa.Presentation.Toi
{
    internal class ToiViewData : MeasurementViewDataEx
    {
        public ToiViewData(IMeasurementEx meas, ServiceContext serviceContext)
            : base(meas, null, serviceContext) { }
              

        protected override void Initialize()
        {
            base.Initialize();
            AddFrequencyViewData();
            AddAmplitudeViewData();
            AddBwViewData();
            AddMeasSetupViewData();
            AddSweepViewData();
            AddDisplayViewData();
            // AddTriggerViewData fills this info in place before building the trigger view data
            // from it.
            var info = new ValuesInfo();
            AddTriggerViewData(info);
            AddInputOutputViewData(true);           
            MeasBar = new MeasBarViewData(Measurement, new ValuesInfo(), ServiceContext);
        }

        protected override ValuesInfo CreateSweepInfo()
        {
            // Starts from the base sweep info and removes the "Pause" key, so that entry is not
            // mapped for this measurement. The sweep time property is then set on the same info.
            var info = base.CreateSweepInfo();
            info.KeyMap.Remove("Pause");
            SaUtils.SetSweepTimePorperty(Data, info);

            return info;
        }

        #region Trigger

        private void AddTriggerViewData(ValuesInfo info)
        {
            // The trigger source list used here includes the video source.
            AddTriggerSourcesAndCheckBbiq(info, TriggerViewData.TriggerSourceListWithVideo);
            info.MiscItems.Add("PeriodicSyncSrc", PeriodicSyncViewData.DefaultPeriodicSyncSrcList(Data));
            info.MiscItems.Add("PeriodicRfBurstItems", PeriodicSyncViewData.GenerateDefaultPeriodicRfBurstItems(true));
            // Both gate entries are registered as hidden.
            info.VisibleState.Add("GateSource", false);
            info.VisibleState.Add("GateSettings", false);

            // The same info object feeds both the trigger and periodic sync view data, so the misc
            // items and visibility entries added above reach both.
            var vd = new TriggerViewData(Measurement, info, ServiceContext, true);
            vd.PeriodicSyncViewData = new PeriodicSyncViewData(Measurement, info, ServiceContext);

            Trigger = vd;
        }

        #endregion

        #region MeasSetup

        private void AddMeasSetupViewData()
        {

            MeasSetup = new ToiMeasSetupViewData(Measurement,new ValuesInfo(), ServiceContext);

        }

        #endregion

        #region Bandwidth
        private void AddBwViewData()
        {
            var info = new ValuesInfo();
            // The left side is the panel key and the right side is the data dictionary name. For
            // example, the panel's "Rbw" reads "Resolution Band Width".
            info.KeyMap.Add("Rbw", "Resolution Band Width");
            info.KeyMap.Add("Vbw", "Video Bandwidth");
            info.KeyMap.Add("RbwMode", "Resolution Bandwidth Auto");
            info.KeyMap.Add("VbwMode", "Video Bandwidth Auto");
            info.KeyMap.Add("VbwRbwRatio", "Video Bandwidth Resolution Bandwidth Ratio");
            info.KeyMap.Add("VbwRbwRatioMode", "Video Bandwidth Resolution Bandwidth Auto");
            info.KeyMap.Add("SpanRbwRatio", "Span Rbw Ratio");
            info.KeyMap.Add("SpanRbwRatioMode", "Span Rbw Ratio Auto");

            BandwidthViewData bandwidthViewData = new BandwidthViewData(Measurement, info, ServiceContext);

            BandWidth = bandwidthViewData;
        }
        #endregion

        #region Frequency
        private void AddFrequencyViewData()
        {
            var info = new ValuesInfo();
            // Auto-tune is bound directly to the dictionary entry named "m_autoTune".
            info.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            info.KeyMap.Add("AutoTune", "m_autoTune");

            var frequencyViewData = new FrequencyViewData(Measurement, info, ServiceContext);

            Frequency = frequencyViewData;
        }
        #endregion

        #region Amplitude

        private void AddAmplitudeViewData()
        {
            var info = new ValuesInfo();
            // "YRefValue" is the same entry the metrics view reads as its reference level when a
            // result is NaN.
            info.KeyMap.Add("ReferenceLevel", "YRefValue");
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            info.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            info.KeyMap.Add("YRefPosition", "YReferencePosition");

            // Adds the default amplitude keys from the measurement's data dictionary to the four
            // mapped above.
            Xsa.Presentation.Utils.AmplitudePanelUtils.AddDefaultKeyMap(info, Measurement.DataDictionary, true);
            
            var yAxisUnitItems = Xsa.Presentation.Utils.AmplitudePanelUtils.ConstructAntennaAmplitudeUnitEntries();
            // The Y axis unit choices use the antenna amplitude unit entries.
            info.EnumTypeLists.Add("YAxisUnit", yAxisUnitItems);

            var referencePositionItems = Xsa.Presentation.Utils.AmplitudePanelUtils.ConstructYRefPositionEntries();
            info.EnumTypeLists.Add("YRefPosition", referencePositionItems);

            // The mechanical attenuation step offers exactly two items, Auto then Manual.
            List<object> mechAutoItems = new List<object>();
            mechAutoItems.Add(MechAttenStep.Auto);
            mechAutoItems.Add(MechAttenStep.Manual);
            info.EnumTypeLists.Add("MechanicalAttenStepEnum", mechAutoItems);

            Amplitude = new AmplitudeViewData(Measurement, info, ServiceContext);
        }

        #endregion
        #region Display

        private void AddDisplayViewData()
        {

            // An empty info, so the display view data uses its own defaults with no remapped keys.
            Display = new DisplayViewData(Measurement, new ValuesInfo(), ServiceContext);

        }

        #endregion

    }
}
