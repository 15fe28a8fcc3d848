/*
 * Builds the DDemod measurement's view-data tree. The constructor passes the incoming ValuesInfo
 * to the base class, then creates frequency, amplitude, sweep, bandwidth, display, trigger,
 * input/output, measurement-bar and setup view data in a fixed order. The amplitude, sweep,
 * display, measurement-bar and setup builders all receive the same ValuesInfo and add to it, so a
 * mapping added by an earlier builder is still there when a later one is built. The frequency,
 * bandwidth and input/output builders start from a fresh ValuesInfo, which keeps their mappings
 * out of the shared one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.DDemod;
using Keysight.SA.Data;
using Agilent.SA.Types;
using Xsa.Presentation.Utils;
using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation.DDemod
{
    #region DDemodMeasViewData
    class DDemodMeasViewData : MeasurementViewDataEx
    {
        #region Constructor
        /// <summary>
        /// AddViewData runs inside this constructor, so the virtual AddSweepViewData and the
        /// overridden AddTriggerViewData execute before any derived constructor body. Overrides
        /// therefore cannot rely on fields that a derived constructor sets.
        /// </summary>
        public DDemodMeasViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            AddViewData(info);
        }
        #endregion

        #region AddViewData
        /// <summary>
        /// Order matters for the shared info. Amplitude mappings go in first, then sweep, so the
        /// display view data is created with both already present. The measurement-bar and setup
        /// additions come after the display view data exists.
        /// </summary>
        private void AddViewData(ValuesInfo info)
        {
            AddFrequencyViewData();
            AddAmplitudeViewData(info);
            AddSweepViewData(info);
            AddBwViewData();
            AddDisplayViewData(info);
            AddTriggerViewData();
            AddInputOutputViewData();
            AddMeasBarViewData(info);
            AddMeasSetupViewData(info);
        }
        #endregion

        #region AddFrequencyViewData
        protected void AddFrequencyViewData()
        {
            // A fresh ValuesInfo keeps this "CenterFrequency" mapping separate from the identical
            // one that AddMeasBarViewData adds to the shared info.
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("CenterFrequency", "Center Frequency");

            var freqViewData = new FrequencyViewData(this.Measurement, info, this.ServiceContext);

            this.Frequency = freqViewData;
        }
        #endregion

        #region AddBwViewData
        protected void AddBwViewData()
        {
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("InformationBw", "InfoBandwidth");

            this.BandWidth = new BandwidthViewData(this.Measurement, info, this.ServiceContext);
        }
        #endregion

        #region AddDisplayViewData
        protected void AddDisplayViewData(ValuesInfo info)
        {
            var displayViewData = new DDemodDisplayViewData(this.Measurement, info, this.ServiceContext);

            this.Display = displayViewData;
        }
        #endregion

        #region AddInputOutputViewData
        protected void AddInputOutputViewData()
        {
            var info = new ValuesInfo();
            info.ReadOnlyState.Add("ExtGainMsDb", false);
            info.ReadOnlyState.Add("ExtGainBtsDb", false);

            this.InputOutput = new InputOutputViewData(this.Measurement, info, this.ServiceContext);
        }
        #endregion

        #region AddTriggerViewData
        protected override void AddTriggerViewData()
        {
            var info = ValuesInfo;

            // The trigger line counts as supported unless the base ValuesInfo property lists
            // "SupportTriggerLine" among its excluded keys. This reads the property, not a
            // parameter.
            bool supportTriggerLine = !info.ExcludeKeys.Contains("SupportTriggerLine");
            AddCommonTriggerViewData(false, true, true, supportTriggerLine, false);

        }
        #endregion

        #region AddMeasBarViewData
        protected void AddMeasBarViewData(ValuesInfo info)
        {
            // These additions reach the shared info after the display view data has been built, so
            // only the measurement bar and the setup view data are constructed with them present.
            info.KeyMap.Add("CenterFrequency", "Center Frequency");
            info.MiscItems.Add("UsingExtGainBtsMs", false);
            info.MiscItems.Add("UsingGateState", false);
            info.KeyMap.Add("IfGainState", "IfPathSelectable");
            info.ExcludeKeys.Add("NfeAnnotation");

            var measBarViewData = new DDemodMeasBarViewData(this.Measurement, info, this.ServiceContext);

            this.MeasBar = measBarViewData;
        }
        #endregion

        #region AddMeasSetupViewData
        private void AddMeasSetupViewData(ValuesInfo info)
        {
            info.KeyMap.Add("SimulationOnOff", "DiagDemodSim");
            info.KeyMap.Add("SimulationDataType", "DiagSimData");

            this.MeasSetup = new DDemodMeasSetupViewData(this.Measurement, info, this.ServiceContext);
        }
        #endregion

        #region AddAmplitudeViewData
        protected void AddAmplitudeViewData(ValuesInfo info)
        {
            // The generic Y-scale keys are redirected to the EVM-suffixed dictionary entries
            // before AmplitudePanelUtils adds its defaults, so these custom mappings are in place
            // first.
            info.KeyMap.Add("ReferenceLevel", "YScaleRefEvm");
            info.KeyMap.Add("ScalePerDivision", "YScaleDivEvm");
            info.KeyMap.Add("YRefPosition", "YScaleRefPosEvm");
            info.KeyMap.Add("YAutoScaling", "YScaleAutoEvm");

            info.KeyMap.Add("Range", "BBIQ Range Auto");

            info.KeyMap.Add("IRange", "BBIQ I Range");
            info.KeyMap.Add("QRange", "BBIQ Q Range");
            info.KeyMap.Add("QSameAsI", "BBIQ Range QSameAsI");

            AmplitudePanelUtils.AddDefaultKeyMap(info, Measurement.DataDictionary, true);

            info.EnumTypeLists.Add("YRefPosition", new List<object>
            {
                YRefPosition.Top,
                YRefPosition.Center,
                YRefPosition.Bottom
            });

            var expInfo = new List<object>();
            expInfo.Add(MechAttenStep.MechAttenCoarseStep);
            expInfo.Add(MechAttenStep.MechAttenFineStep);
            info.EnumTypeLists.Add("MechanicalAttenStepEnum", expInfo);

            this.Amplitude = new AmplitudeViewData(this.Measurement, info, this.ServiceContext);

            // The cast holds because Amplitude was just assigned an AmplitudeViewData. The
            // DDemod-specific Y-scale view data then replaces that panel's YScale.
            var yScaleData = new DDemodAmplitudeYScaleViewData(this.Measurement, info, this.ServiceContext);
            ((AmplitudeViewData)this.Amplitude).YScale = yScaleData;
        }
        #endregion

        #region AddSweepViewData
        protected virtual void AddSweepViewData(ValuesInfo info)
        {
            info.KeyMap.Add("SweepMeasure", "Continuous Mode");

            // Restart and Pause are mapped to null rather than to a dictionary entry.
            info.KeyMap.Add("Restart", null);
            info.KeyMap.Add("Pause", null);

            info.KeyMap.Add("XScaleRef", "XScaleRefEvm");
            info.KeyMap.Add("XScalePerDiv", "XScaleWidthEvm");
            info.KeyMap.Add("XScaleRefPos", "XScaleRefPosEvm");
            info.KeyMap.Add("XScaleAuto", "XScaleAutoEvm");
            info.KeyMap.Add("EyeTraceInterval", "EyeTraceInterval");

            // The per-division X-scale control takes its label from the Width resource. Both the
            // X-scale reference and the width get the full-symbol unit string as a misc item.
            info.LabelFuncs.Add("XScalePerDiv", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Width);

            info.MiscItems.Add("XScaleRef", new string[] { Agilent.SA.Application.ResourceCatalog.SoftpanelResources.SymbolsUnitFull });
            info.MiscItems.Add("XScalePerDiv", new string[] { Agilent.SA.Application.ResourceCatalog.SoftpanelResources.SymbolsUnitFull });

            this.Sweep = new DDemodSweepViewData(this.Measurement, info, this.ServiceContext);
        }
        #endregion
    }
    #endregion
}
