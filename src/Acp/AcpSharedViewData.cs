using System.Collections.Generic;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Xsa.Presentation.Utils;
using IMeasurementEx = Agilent.SA.InstInterfaces.IMeasurementEx;

namespace Xsa.Presentation.Acp
{
    /// <summary>
    /// View data shared by the ACP measurements of every standard. A standard's view data calls
    /// the Add methods it needs from its Initialize, in the order its menus should appear.
    /// </summary>
    internal class AcpSharedViewData : MeasurementViewDataEx
    {
        public AcpSharedViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Holdoff is offered only when the measurement defines a "Trigger Holdoff Type"
        /// parameter.
        /// </summary>
        protected override void AddTriggerViewData()
        {
            bool isSupportHoldoff = Data.Contains("Trigger Holdoff Type");
            AddTriggerWithGateAndVideoViewData(false, isSupportHoldoff, false);
        }

        /// <summary>
        /// The standards' view data name the flag enableSoftFrontpanel; it is the base's read-only
        /// state of the external gain fields.
        /// </summary>
        protected override void AddInputOutputViewData(bool enableSoftFrontpanel = true)
        {
            base.AddInputOutputViewData(enableSoftFrontpanel);
        }

        protected override void AddSweepViewData()
        {
            var info = CreateSweepInfo();
            SaUtils.SetSweepTimePorperty(Data, info);
            Sweep = new SweepViewData(Measurement, info, ServiceContext);
        }

        /// <summary>
        /// The amplitude keys are the ones the trace result of AcpViewModel maps too, so the trace
        /// follows the Amplitude settings.
        /// </summary>
        protected void AddAmplitudeViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("ReferenceLevel", "YRefValue");
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            info.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            info.KeyMap.Add("YRefPosition", "YRefPosition");
            info.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);
            AmplitudePanelUtils.AddDefaultKeyMap(info, Measurement.DataDictionary, true);

            info.EnumTypeLists.Add("YAxisUnit", AmplitudePanelUtils.ConstructAntennaAmplitudeUnitEntries());
            info.EnumTypeLists.Add("YRefPosition", AmplitudePanelUtils.ConstructYRefPositionEntries());

            Amplitude = new AmplitudeViewData(Measurement, info, ServiceContext);
        }

        protected void AddBwViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("Rbw", "Resolution Band Width");
            info.KeyMap.Add("Vbw", "Video Bandwidth");
            info.KeyMap.Add("RbwMode", "Resolution Bandwidth Auto");
            info.KeyMap.Add("VbwMode", "Video Bandwidth Auto");
            BandWidth = new BandwidthViewData(Measurement, info, ServiceContext);
        }

        protected void AddDisplayViewData()
        {
            Display = new DisplayViewData(Measurement, new ValuesInfo(), ServiceContext);
        }

        protected void AddMeasBarViewData()
        {
            var info = new ValuesInfo();
            info.MiscItems.Add("UsingGateState", true);
            info.KeyMap.Add("Pause", null);
            info.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            info.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            info.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            info.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
            info.EnumTypes.Add("Detector", typeof(Detector));
            // The external gain flag comes from the ValuesInfo the measurement view model passed
            // in ("UsingExtGainBtsMs").
            MeasBarViewData.SetUsingExtGainBtsMs(this, info);
            AddMeasBarSpecificValuesInfo(info);
            MeasBar = new MeasBarViewData(Measurement, info, ServiceContext);
        }

        /// <summary>
        /// Hook for a standard to add its own measurement bar keys before the bar is built.
        /// </summary>
        protected virtual void AddMeasBarSpecificValuesInfo(ValuesInfo info)
        {
            info.VisibleState.Add("GateMethod", false);
        }
    }
}
