/*
 * Builds the per-panel view data for an in-band emissions measurement, covering display, trigger,
 * amplitude, frequency, bandwidth, measurement setup, input/output, sweep and the measurement bar.
 * Initialize calls the base first and then each builder in a fixed order. Subclasses supply the
 * measurement-setup data and the bar-specific entries through the two abstract hooks. Each builder
 * fills a new ValuesInfo and assigns the resulting view data to a property inherited from the base
 * class.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    using Keysight.Ccl.Api.UI;
    using Keysight.SA.Data;
    using Agilent.SA.Types;
    using System.Windows;

    internal abstract class InBandEmissionsViewData : MeasurementViewDataEx
    {
        /// <summary>
        /// Runs first in AddMeasBarViewData, so a subclass's entries are in place before the common
        /// gate, attenuator and detector entries are added.
        /// </summary>
        protected abstract void AddMeasBarSpecificValuesInfo(ValuesInfo info);

        protected abstract void AddMeasSetupViewData();

        public InBandEmissionsViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();

            AddDisplayViewData();
            AddTriggerViewData();
            AddAmplitudeViewData();
            AddFrequencyViewData();
            AddBwViewData();
            AddMeasSetupViewData();
            AddInputOutputViewData(true);
            AddSweepViewData();
            AddMeasBarViewData();
        }

        protected void AddDisplayViewData()
        {
            this.Display = new DisplayViewData(Measurement, new ValuesInfo(), ServiceContext);
        }

        protected override void AddTriggerViewData()
        {
            #region Passing Values to trigger
            ValuesInfo trigInfo = this.GetTriggerViewDataInfo();
            AddTriggerWithGateAndVideoViewData(false, true, true);
            // A GateState modifier is attached only when GetTriggerViewDataInfo supplies one; the
            // default returns an empty info, so by default the gate value is left unmodified.
            if (trigInfo.MiscItems.ContainsKey("GateState"))
            {
                // Reaches the gate state value through the trigger's gate view data, which only
                // exists after AddTriggerWithGateAndVideoViewData has run on the line above.
                ParamValue gateValue = ((TriggerViewData)(object)this.Trigger).GateViewData.Values[ValuesAddresses.GateState] as ParamValue;
                gateValue.Modifier = (ValueModifier<ParamValue>)trigInfo.MiscItems["GateState"];
            }
            #endregion
        }

        protected virtual void AddAmplitudeViewData()
        {
            var info = new ValuesInfo();
            this.Amplitude = new AmplitudeViewData(this.Measurement, info, this.ServiceContext);
        }

        protected override void AddSweepViewData()
        {
            this.Sweep = new BluetoothSweepViewData(this.Measurement, this.CreateSweepInfo(), this.ServiceContext).GetInitialized();
        }

        protected virtual void AddBwViewData()
        {
            var info = new ValuesInfo();
            this.BandWidth = new BandwidthViewData(this.Measurement, info, this.ServiceContext);
        }

        protected void AddMeasBarViewData()
        {
            var info = new ValuesInfo();
            this.AddMeasBarSpecificValuesInfo(info);
            info.MiscItems.Add("UsingGateState", true);
            info.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            info.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            info.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
            info.KeyMap.Add("IfGainState", "IfPathSelectable");
            info.VisibleState.Add(ValuesAddresses.GateMethod, false);
            info.EnumTypes.Add("Detector", typeof(Detector));

            // Pause is mapped to no parameter key.
            info.KeyMap.Add(SuffixSemiGeneric.Pause, null);
            info.ExcludeKeys.Add(ValuesAddresses.PhaseAnnotation);
            // The visibility check is a delegate, so the limit-test parameter is looked up and
            // read each time it is evaluated rather than once here.
            info.MiscItems.Add(SuffixPD.PassFailVisible, new Func<bool>(() => { return this.Data.SafeGet<BooleanParameter>(info.KeyMap[SuffixPD.LimitTest]).Value; }));
            MeasBarViewData.SetUsingExtGainBtsMs(this, info);

            this.MeasBar = new MeasBarViewData(Measurement, info, ServiceContext);
        }

        protected void AddFrequencyViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add(SuffixGenreric.CenterFrequency, "Center Frequency");
            var vdAmp = new FrequencyViewData(Measurement, info, ServiceContext);
            this.Frequency = vdAmp;
        }

        /// <summary>
        /// Override to return an info whose MiscItems holds a GateState modifier for
        /// AddTriggerViewData to apply.
        /// </summary>
        protected virtual ValuesInfo GetTriggerViewDataInfo()
        {
            return new ValuesInfo();
        }
    }
}
