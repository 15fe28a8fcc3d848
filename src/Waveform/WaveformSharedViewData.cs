/*
 * Holds the panel data shared by every waveform view: Initialize adds amplitude, bandwidth,
 * trigger, input/output, sweep and display data, each built from a ValuesInfo mapping generic
 * panel keys to waveform data keys. Frequency, measurement bar and setup panels are not created
 * here; subclass constructors add them. Trigger setup is overridden by subclasses, and the
 * measurement bar method is virtual so they can extend it.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Waveform;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using System;
using System.Collections.Generic;
using Xsa.Presentation.Utils;

namespace Xsa.Presentation.Waveform
{
    class WaveformSharedViewData : MeasurementViewDataEx
    {
        #region constructors

        public WaveformSharedViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// Calls the base first, then adds panels in a fixed order; AddTriggerViewData dispatches
        /// to the subclass override, which in the common views reads this.Data.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            this.AddamplitudeViewData();

            this.AddBwViewData();

            this.AddTriggerViewData();

            this.AddInputOutputViewData();

            this.AddSweepViewData();

            this.AddDisplayViewData();

            // With the panels in place, the acquisition-point parameter gets an empty suffix, so
            // its formatted value carries no unit text.
            IIntParameter intP = this.Data.SafeGet<IIntParameter>("WAV_ActualAcqPoints");
            intP.FormattedValueSuffix = string.Empty;
        }
        #endregion
        #region AddSweepViewData
        protected override void AddSweepViewData()
        {
            ValuesInfo vInfo = new ValuesInfo();
            // Restart and Pause get a null mapping instead of a waveform key, while the X-scale
            // keys below point at the RF envelope parameters.
            vInfo.KeyMap.Add("Restart", null);
            vInfo.KeyMap.Add("Pause", null);

            vInfo.KeyMap.Add("XScaleRef", "WAV_XRefLevel_RfEnv");
            vInfo.KeyMap.Add("XScalePerDiv", "WAV_XScalePerDiv_RfEnv");
            vInfo.KeyMap.Add("XScaleRefPos", "WAV_XRefPosition_RfEnv");
            vInfo.KeyMap.Add("XScaleAuto", "WAV_XAutoScale_RfEnv");

            // Reference and per-division X values accept time unit terminations.
            vInfo.MiscItems.Add("XScaleRef", UnitTerminations.TimeTerminations);
            vInfo.MiscItems.Add("XScalePerDiv", UnitTerminations.TimeTerminations);

            this.Sweep = new SweepViewData(this.Measurement, vInfo, this.ServiceContext);
        }
        #endregion
        #region AddBwViewData
        /// <summary>
        /// Digital IF bandwidth maps to WAV_InfoBw, the same key WaveformUtils.GetDigitalIfBw uses;
        /// the filter-shape choices depend on the IF path.
        /// </summary>
        private void AddBwViewData()
        {
            ValuesInfo vInfo = new ValuesInfo();
            vInfo.KeyMap.Add("DigitalIfBw", "WAV_InfoBw");
            vInfo.KeyMap.Add("RbwFilterType", "WAV_IFFilterShape");

            Type type = typeof(Agilent.SA.Types.ChannelFilterType);
            vInfo.EnumTypes.Add("RbwFilterType", type);

            // Gaussian and Flattop are always offered. The four channel-filter shapes are added
            // only when the channel filter is available and active for this measurement, so the
            // list holds 2 or 6 entries; the active check is skipped when the filter is
            // unavailable.
            List<object> list = new List<object>();
            list.Add(Agilent.SA.Types.ChannelFilterType.Gaussian);
            list.Add(Agilent.SA.Types.ChannelFilterType.Flattop);
            if (IFPathStateHelpers.IsChannelFilterAvailable
                && IFPathStateHelpers.IsChannelFilterActive(this.Measurement.DataDictionary))
            {
                list.Add(Agilent.SA.Types.ChannelFilterType.RectChannel);
                list.Add(Agilent.SA.Types.ChannelFilterType.RootNyquist);
                list.Add(Agilent.SA.Types.ChannelFilterType.RootCos);
                list.Add(Agilent.SA.Types.ChannelFilterType.Cosine);
            }

            vInfo.EnumTypeLists.Add("RbwFilterType", list);
            vInfo.LabelFuncs.Add("RbwFilterType", SoftpanelResources.Methods.FilterType);

            vInfo.KeyMap.Add("ChannelFilterBw", "WAV_ChannelFilterBw");
            vInfo.KeyMap.Add("ChannelfilterBwMode", "WAV_ChannelFilterBwAuto");
            vInfo.KeyMap.Add("FilterAlpha", "FilterAlpha");

            BandwidthViewData bwData = new BandwidthViewData(this.Measurement, vInfo, this.ServiceContext);
            this.BandWidth = bwData;
        }
        #endregion
        #region AddAmplitudeViewData
        /// <summary>
        /// Y-axis reference, scale, position and autoscale map to the RF envelope keys, reference
        /// level accepts dBm only, and the BBIQ range keys are mapped alongside.
        /// </summary>
        private void AddamplitudeViewData()
        {
            ValuesInfo vInfo = new ValuesInfo();
            vInfo.KeyMap.Add("ReferenceLevel", "WAV_YRefLevel_RfEnv");
            vInfo.KeyMap.Add("ScalePerDivision", "WAV_YScalePerDiv_RfEnv");
            vInfo.KeyMap.Add("YRefPosition", "WAV_YRefPosition_RfEnv");
            vInfo.KeyMap.Add("YAutoScaling", "WAV_YAutoScale_RfEnv");
            vInfo.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);

            vInfo.KeyMap.Add("Range", "BBIQ Range Auto");
            vInfo.KeyMap.Add("IRange", "BBIQ I Range");
            vInfo.KeyMap.Add("QRange", "BBIQ Q Range");
            vInfo.KeyMap.Add("QSameAsI", "BBIQ Range QSameAsI");

            // Default amplitude keys are added with true on the IFIO-as-RFIO path and false
            // otherwise.
            if (IoUtils.IsIfioAsRfio) // IFIO path
            {
                AmplitudePanelUtils.AddDefaultKeyMap(vInfo, this.Measurement.DataDictionary, true);
            }
            else
            {
                AmplitudePanelUtils.AddDefaultKeyMap(vInfo, this.Measurement.DataDictionary, false);
            }

            // Y reference position offers three choices, listed Bottom, Top, Center; the
            // mechanical attenuation step list offers OneDb and TwoDb.
            List<object> list = new List<object>();
            list.Add(YRefPosition.Bottom);
            list.Add(YRefPosition.Top);
            list.Add(YRefPosition.Center);
            vInfo.EnumTypeLists.Add("YRefPosition", list);

            List<object> mechAttenStepList = new List<object>();
            mechAttenStepList.Add(MechAttenStep.OneDb);
            mechAttenStepList.Add(MechAttenStep.TwoDb);
            vInfo.EnumTypeLists.Add("MechanicalAttenStepEnum", mechAttenStepList);

            this.Amplitude = new AmplitudeViewData(this.Measurement, vInfo, this.ServiceContext);
        }
        #endregion
        #region AddInputOutputViewData
        /// <summary>
        /// Keeps the read-only state the caller passes, true by default, with an empty ValuesInfo.
        /// </summary>
        protected override void AddInputOutputViewData(bool readOnlyState = true)
        {
            this.InputOutput = this.CreateInputOutputViewData(readOnlyState, new ValuesInfo(), false, false, false);
        }
        #endregion
        #region AddMeasBarViewData
        /// <summary>
        /// GsmWaveformViewData calls this and merges into the result, so the bar must stay a
        /// ViewData and keep its ValuesInfo; the LTE views hide this method with their own version
        /// instead.
        /// </summary>
        protected virtual void AddMeasBarViewData()
        {
            ValuesInfo vInfo = new ValuesInfo();
            vInfo.KeyMap.Add("CenterFrequency", "Center Frequency");

            vInfo.KeyMap.Add("IfGainState", "WAV_IFGain");

            vInfo.KeyMap.Add("MechanicalAtten", "Mechanical Atten");
            vInfo.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            vInfo.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");

            vInfo.KeyMap.Add("Pause", null);

            MeasBarViewData.SetUsingExtGainBtsMs(this, vInfo);

            vInfo.KeyMap.Add("Range", "BBIQ Range Auto");
            vInfo.KeyMap.Add("IRange", "BBIQ I Range");
            vInfo.KeyMap.Add("QRange", "BBIQ Q Range");
            vInfo.KeyMap.Add("QSameAsI", "BBIQ Range QSameAsI");

            InputExtViewData.AddSigIdVisibleState(vInfo);

            WavMeasBarViewData vd = new WavMeasBarViewData(this.Measurement, vInfo, this.ServiceContext);
            this.MeasBar = vd;
        }
        #endregion
        #region AddDisplayViewData
        private void AddDisplayViewData()
        {
            this.Display = new DisplayViewData(this.Measurement, new ValuesInfo(), this.ServiceContext);
        }
        #endregion
    }
}
