using System;
using System.Collections.Generic;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.Ccl.Api.UI;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common.Util;
using Xsa.Presentation.Utils;
using Xsa.Presentation.Utils.Lte;
using Keysight.XFramework;

namespace Xsa.Presentation.Chp
{
    /// <summary>
    /// CALDEMEX Channel Power view data.
    /// </summary>
    internal class ChannelPowerSharedViewData : MeasurementViewDataEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref=" ChannelPowerSharedViewData" /> class.
        /// </summary>
        /// <param name="meas">Measurement adapter instance.</param>
        /// <param name="info">Custom extensions to view data.</param>
        /// <param name="serviceContext">Service context of data view.</param>
        public ChannelPowerSharedViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// Creates sweep info for sweep view data.
        /// </summary>
        /// <returns>Sweep ValuesInfo</returns>
        protected override ValuesInfo CreateSweepInfo()
        {
            var info = base.CreateSweepInfo();

            // Sweep time rule values without an Auto choice map to the "Auto Sweep Time Rules"
            // parameter.
            info.KeyMap.Add("SweepTimeRuleWithoutAuto", "Auto Sweep Time Rules");

            SweepPanelUtils.AddSweepTimeReadOnlyModifiers(info, Data);

            return info;
        }

        /// <summary>
        /// Adds a Trigger view data to channel power view.
        /// </summary>
        protected override void AddTriggerViewData()
        {
            // Holdoff is offered only when the measurement defines a "Trigger Holdoff Type"
            // parameter.
            bool isSupportHoldoff = Data.Contains("Trigger Holdoff Type", false);
            AddTriggerWithGateAndVideoViewData(false, isSupportHoldoff, false);
        }

        /// <summary>
        /// Adds Amplitude view data.
        /// </summary>
        protected void AddAmplitudeViewData()
        {
            var info = new ValuesInfo();
            // add value -> parameter key.
            info.KeyMap.Add("ReferenceLevel", "YRefValue");
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            info.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            info.KeyMap.Add("YRefPosition", "YRefPosition");
            info.KeyMap.Add("YAutoScaling", "AutoScalingOnOff");

            // Virtual hook that runs before the default key map is added. The CALDEMEX variant leaves
            // the reference level units unrestricted.
            SetRefValueUnitermination(info);

            // Adds the default amplitude keys to the explicit mappings made above.
            AmplitudePanelUtils.AddDefaultKeyMap(info, Measurement.DataDictionary, true);

            List<object> amplitudeUnits = AmplitudePanelUtils.ConstructAntennaAmplitudeUnitEntries();
            info.EnumTypeLists.Add("YAxisUnit", amplitudeUnits);

            var yRefPosition = AmplitudePanelUtils.ConstructYRefPositionEntries();
            info.EnumTypeLists.Add("YRefPosition", yRefPosition);

            var mechanicalAttenuationStep = new List<object>();
            // Mechanical attenuation steps are listed in index order: 0 is 1 dB and 1 is 5 dB.
            mechanicalAttenuationStep.Add(MechAttenStep.OneDb); // 0
            mechanicalAttenuationStep.Add(MechAttenStep.FiveDb); // 1

            info.EnumTypeLists.Add("MechanicalAttenStepEnum", mechanicalAttenuationStep);

            Amplitude = new AmplitudeViewData(Measurement, info, ServiceContext);
        }

        /// <summary>
        /// Set value termination to be dBm.
        /// </summary>
        /// <param name="info">Custom extensions to Amplitude view data.</param>
        protected virtual void SetRefValueUnitermination(ValuesInfo info)
        {
            info.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);
        }

        /// <summary>
        /// Adds Bandwidth view data.
        /// </summary>
        protected void AddBwViewData()
        {
            var info = new ValuesInfo();

            // add value -> parameter key
            info.KeyMap.Add("Rbw", "Resolution Band Width");
            info.KeyMap.Add("Vbw", "Video Bandwidth");
            info.KeyMap.Add("RbwMode", "Resolution Bandwidth Auto");
            info.KeyMap.Add("VbwMode", "Video Bandwidth Auto");
            info.KeyMap.Add("RbwFilterType", "Resolution Bandwidth Shape");

            var rbwFilterType = typeof(FilterType);
            info.EnumTypes.Add("RbwFilterType", rbwFilterType);

            List<object> filterTypes = new List<object>();
            // The list order sets the enum index the panel uses: 0 is Gaussian and 1 is Flat Top.
            filterTypes.Add(FilterType.Gaussian);               // 0
            filterTypes.Add(FilterType.FlatTop); // 1
            info.EnumTypeLists.Add("RbwFilterType", filterTypes);

            var bandwidth = new BandwidthViewData(Measurement, info, ServiceContext);
            BandWidth = bandwidth;
        }

        /// <summary>
        /// Add mame measure bar ValueInfo
        /// </summary>
        /// <returns> ValueInfo: Value info of the measure bar</returns>
        protected ValuesInfo AddMeasBarCommonValueInfos()
        {
            var info = new ValuesInfo();
            // Gate state is shown in the measurement bar, and the separate gate method item is
            // hidden below.
            info.MiscItems.Add("UsingGateState", true);

            // add value -> parameter key
            info.KeyMap.Add("Pause", null);
            info.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            info.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            info.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
            info.KeyMap.Add("IfGainState", "IfPathSelectable");

            info.EnumTypes.Add("Detector", typeof(Detector));
            MeasBarViewData.SetUsingExtGainBtsMs(this, info);
            info.VisibleState.Add("GateMethod", false);

            return info;
        }
    }

    /// <summary>
    /// CALDEMEX Channel Power view data.
    /// </summary>
    internal class CaldemexChannelPowerViewData : ChannelPowerSharedViewData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref=" CaldemexChannelPowerViewData" /> class.
        /// </summary>
        /// <param name="meas">Measurement adapter instance.</param>
        /// <param name="info">Custom extensions to view data.</param>
        /// <param name="serviceContext">Service context of data view.</param>
        public CaldemexChannelPowerViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// Initializes CALDEMEX channel power view data.
        /// </summary>
        protected override void Initialize()
        {
            // Base initialization runs before the panels are added. Each Add* call sets one panel
            // property.
            base.Initialize();

            AddFrequencyViewData();
            AddAmplitudeViewData();
            AddBwViewData();
            AddMeasSetupViewData();
            AddTriggerViewData();
            AddInputOutputViewData(true);
            AddSweepViewData();
            AddMeasBarViewData();
            AddDisplayViewData();
        }

        /// <summary>
        /// Adds Frequency view data.
        /// </summary>
        protected virtual void AddFrequencyViewData()
        {
            var info = new ValuesInfo();

            // add value -> parameter key
            info.KeyMap.Add("CenterFrequency", "Center Frequency UI");

            var freq = new FrequencyViewData(Measurement, info, ServiceContext);
            Frequency = freq;
        }

        /// <summary>
        /// Adds MeasSetup view data.
        /// </summary>
        protected virtual void AddMeasSetupViewData()
        {
            var info = new ValuesInfo();

            // add value -> parameter key
            info.VisibleState.Add("NoiseCorrectionsGui", Data.Contains("NoiseCorrectionsAdaptive"));

            var measSetup = new ChpMeasSetupViewData(Measurement, info, ServiceContext);

            // One ChpMeasSetupViewData is built and the other tab data is merged into it, all
            // sharing the same info.
            measSetup.Merge(new MeasStandardViewData(Measurement, info, ServiceContext));
            measSetup.Merge(new GlobalViewData(Measurement, info, ServiceContext));
            measSetup.Merge(new MeasSetupAdvancedViewData(Measurement, info, ServiceContext));

            MeasSetup = measSetup;
        }

        private void AddDisplayViewData()
        {
            Display = new DisplayViewData(Measurement, new ValuesInfo(), ServiceContext);
        }

        /// <summary>
        /// Adds MeasBar view data.
        /// </summary>
        private void AddMeasBarViewData()
        {
            var info = AddMeasBarCommonValueInfos();

            info.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            info.VisibleState.Add("NoiseCorrectionsGui", Data.Contains("NoiseCorrectionsAdaptive"));
            // Passed as a delegate so pass/fail visibility is checked each time it is needed, not
            // only once at setup.
            info.MiscItems.Add("PassFailVisible", new Func<bool>(PassFailVisible));
            var measBar = new MeasBarViewData(Measurement, info, ServiceContext);
            MeasBar = measBar;
        }

        private bool PassFailVisible()
        {
            // The pass/fail indicator is hidden while "Black PassFail" is true.
            return !Data.SafeGet<BooleanParameter>("Black PassFail").Value;
        }

        /// <summary>
        /// Set value termination to be antenna units.
        /// </summary>
        /// <param name="info">Custom extensions to Amplitude view data.</param>
        protected override void SetRefValueUnitermination(ValuesInfo info)
        {
            // do nothing
        }

        /// <summary>
        /// Creates sweep info for sweep view data.
        /// </summary>
        /// <returns>Sweep ValuesInfo</returns>
        protected override ValuesInfo CreateSweepInfo()
        {
            var baseInfo = base.CreateSweepInfo();
            // Adds CALDEMEX-specific sweep time properties after the shared sweep info is built.
            SaUtils.SetSweepTimePorperty(Data, baseInfo);
            return baseInfo;
        }
    }

    /// <summary>
    /// Common Channel Power view data.
    /// </summary>
    internal class CommonChannelPowerViewData : ChannelPowerSharedViewData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref=" CommonChannelPowerViewData" /> class.
        /// </summary>
        /// <param name="meas">Measurement adapter instance.</param>
        /// <param name="info">Custom extensions to view data.</param>
        /// <param name="serviceContext">Service context of data view.</param>
        public CommonChannelPowerViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// Initializes Channel Power view data.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            AddFrequencyViewData();
            AddAmplitudeViewData();
            AddBwViewData();
            AddMeasSetupViewData();
            AddTriggerViewData();
            AddInputOutputViewData(true);
            AddSweepViewData();
            AddMeasBarViewData();
            AddDisplayViewData();
        }

        /// <summary>
        /// Adds Frequency view data.
        /// </summary>
        protected virtual void AddFrequencyViewData()
        {
            var info = new ValuesInfo();

            // add value -> parameter key
            info.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            var freq = new FrequencyViewData(Measurement, info, ServiceContext);
            Frequency = freq;
        }

        /// <summary>
        /// Adds MeasSetup view data.
        /// </summary>
        protected virtual void AddMeasSetupViewData()
        {
            var info = new ValuesInfo();

            // add value -> parameter key
            info.VisibleState.Add("NoiseCorrectionsGui", Data.Contains("NoiseCorrectionsAdaptive"));
            // Absolute power values are limited to dBm in the common variant.
            info.Units.Add("AbsolutePowerUnits", UnitTerminations.DbmOnlyUnits);

            var measSetup = new ChpMeasSetupViewData(Measurement, info, ServiceContext);

            measSetup.Merge(new MeasStandardViewData(Measurement, info, ServiceContext));
            measSetup.Merge(new GlobalViewData(Measurement, info, ServiceContext));
            measSetup.Merge(new MeasSetupAdvancedViewData(Measurement, info, ServiceContext));

            MeasSetup = measSetup;
        }

        private void AddDisplayViewData()
        {
            Display = new DisplayViewData(Measurement, new ValuesInfo(), ServiceContext);
        }

        /// <summary>
        /// Adds MeasBar view data.
        /// </summary>
        private void AddMeasBarViewData()
        {
            var info = AddMeasBarCommonValueInfos();
            info.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            info.VisibleState.Add("NoiseCorrectionsGui", Data.Contains("NoiseCorrectionsAdaptive"));
            info.MiscItems.Add("PassFailVisible", new Func<bool>(PassFailVisible));
            var measBar = new MeasBarViewData(Measurement, info, ServiceContext);
            MeasBar = measBar;
        }

        private bool PassFailVisible()
        {
            return !Data.SafeGet<BooleanParameter>("Black PassFail").Value;
        }
    }

    /// <summary>
    /// LTE Channel Power data.
    /// </summary>
    internal class LteChpViewData : ChannelPowerSharedViewData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref=" LteChpViewData" /> class.
        /// </summary>
        /// <param name="meas">Measurement adapter instance.</param>
        /// <param name="info">Custom extensions to view data.</param>
        /// <param name="serviceContext">Service context of data view.</param>
        public LteChpViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// Initialize LTE channel power view data.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            AddFrequencyViewData();
            AddAmplitudeViewData();
            AddBwViewData();
            AddMeasSetupViewData();
            AddTriggerViewData();
            AddInputOutputViewData(true);
            AddSweepViewData();
            AddMeasBarViewData();
            AddDisplayViewData();
        }

        /// <summary>
        /// Adds Frequency view data.
        /// </summary>
        private void AddFrequencyViewData()
        {
            var info = new ValuesInfo();
            // The zero-span toggle is bound to the channel power span auto/manual parameter, and
            // the center frequency step controls are hidden.
            info.KeyMap.Add("ZeroSpanBoolean", "ChpSpanAutoMan");
            info.VisibleState.Add("Center Frequency Step", false);
            info.VisibleState.Add("Center Frequency Step State", false);

            Frequency = new FrequencyViewData(Measurement, info, ServiceContext);
        }

        /// <summary>
        /// Adds MeasBar view data.
        /// </summary>
        private void AddMeasBarViewData()
        {
            var info = AddMeasBarCommonValueInfos();
            // Adds LTE-specific measurement bar keys after the common ones. The false argument is
            // passed through as shown.
            LteMeasSetupUtils.AddMeasBarSpecificKeyMaps(info, Data, false);
            var measBar = new MeasBarViewData(Measurement, info, ServiceContext);
            MeasBar = measBar;
        }

        private void AddDisplayViewData()
        {
            Display = new DisplayViewData(Measurement, new ValuesInfo(), ServiceContext);
        }

        private void AddMeasSetupViewData()
        {
            var info = new ValuesInfo();
            // The LTE setup merges radio, standard and component carrier data into a single
            // measurement setup object.
            var measSetup = new LTEAChpMeasSetupViewData(Measurement, info, ServiceContext);

            measSetup.Merge(new LteRadioViewData(Measurement, info, ServiceContext));
            measSetup.Merge(new LteMeasStandardViewData(Measurement, info, ServiceContext));
            measSetup.Merge(new LteCcViewData(Measurement, info, ServiceContext));
            measSetup.Merge(new GlobalViewData(Measurement, info, ServiceContext));
            measSetup.Merge(new MeasSetupAdvancedViewData(Measurement, info, ServiceContext));

            MeasSetup = measSetup;
        }
    }

    /// <summary>
    /// WLAN Channel Power view data.
    /// </summary>
    internal class WlanChannelPowerViewData : CommonChannelPowerViewData
    {
        /// <summary>
        /// Initializes WLAN channel power view data.
        /// </summary>
        /// <param name="meas">Measurement adapter instance.</param>
        /// <param name="info">Custom extensions to view data.</param>
        /// <param name="serviceContext">Service context of data view.</param>
        public WlanChannelPowerViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// Initializes WLAN channel power view data.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Adds MeasSetup view data.
        /// </summary>
        protected override void AddMeasSetupViewData()
        {
            base.AddMeasSetupViewData();
            // Adds the WLAN standard items to the setup that the base built. The cast needs
            // MeasSetup to be a ViewData.
            WlanMeasStandardViewData.AddMeasStandardViewData((ViewData)MeasSetup);
        }

        /// <summary>
        /// Create frequency view data specific for wlan.
        /// </summary>
        protected override void AddFrequencyViewData()
        {
            var info = new ValuesInfo();

            // add value -> parameter key
            info.KeyMap.Add("CenterFrequency", "Center Frequency UI");

            // Frequency segment settings are added to info before FrequencyViewData is built from
            // it.
            WlanFrequencyDataUtil.ConfigFrequencySegmentValuesInfo(Data, ref info);
            var freq = new FrequencyViewData(Measurement, info, ServiceContext);
            Frequency = freq;
        }
    }

    /// <summary>
    /// MSR Channel Power view data. (CDMA2K)
    /// </summary>
    internal class MsrChannelPowerViewData : CommonChannelPowerViewData
    {
        /// <summary>
        /// Initializes MSR channel power view data.
        /// </summary>
        /// <param name="meas">Measurement adapter instance.</param>
        /// <param name="info">Custom extensions to view data.</param>
        /// <param name="serviceContext">Service context of data view.</param>
        public MsrChannelPowerViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// Create frequency view data specific for msr chp.
        /// </summary>
        protected override void AddFrequencyViewData()
        {
            var info = new ValuesInfo();

            // add value -> parameter key
            info.KeyMap.Add(string.Empty, string.Empty);
            info.VisibleState.Add("Span", false);
            info.VisibleState.Add("Center Frequency Step", false);
            info.VisibleState.Add("Center Frequency Step State", false);

            var freq = new FrequencyViewData(Measurement, info, ServiceContext);
            Frequency = freq;
        }
    }
}
