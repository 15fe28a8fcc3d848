using System;
using System.Collections.Generic;
using Agilent.SA;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.MAC.PhysicsEnums;
using Agilent.SA.Measurements.TxPower;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation.Txp
{
    /// <summary>
    /// Represents the Txp view data.
    /// </summary>
    internal class TxpSharedViewData : MeasurementViewDataEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TxpSharedViewData"/> class.
        /// </summary>
        /// <param name="meas">The Tx Power measurement.</param>
        /// <param name="info">The specific parameter information for this view.</param>
        /// <param name="serviceContext">The service context.</param>
        public TxpSharedViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// Initializes the view data.
        /// </summary>
        protected override void Initialize()
        {
            // Base initialization runs first; the panels are then created in this fixed order, and
            // derived classes change individual panels through the virtual steps.
            base.Initialize();
            AddFrequencyViewData();
            AddAmplitudeViewData();
            AddBwViewData();
            AddTriggerViewData();
            AddMeasSetupViewData();
            AddInputOutputViewData();
            AddSweepViewData();
            AddDisplayViewData();
            AddMeasBarViewData();
        }

        /// <summary>
        /// Adds the center freq view data.
        /// </summary>
        protected virtual void AddFrequencyViewData()
        {
            Frequency = new FrequencyViewData(Measurement, ValuesInfo, ServiceContext);
        }

        /// <summary>
        /// Adds the Amplitude view data.
        /// </summary>
        private void AddAmplitudeViewData()
        {
            Amplitude = new AmplitudeViewData(Measurement, ValuesInfo, ServiceContext);
        }

        /// <summary>
        /// Adds the bandwidth view data.
        /// </summary>
        private void AddBwViewData()
        {
            BandWidth = new BandwidthViewData(Measurement, ValuesInfo, ServiceContext);

            Dictionary<object, LabelProvider> choices = new Dictionary<object, LabelProvider>
                {
                    {RBWType.Gaussian, new LabelProvider(EnumDisplayNames.Methods.FilterTypeGaussian)},
                    {RBWType.FlatTop, new LabelProvider(EnumDisplayNames.Methods.FilterTypeFlattop)},
                };

            // The Gaussian filter choice is enabled only while a channel filter is available,
            // which is checked again whenever TXP_InfoBw changes.
            EnumParamValue rbwFilterType = new EnumParamValue(Data, "RbwFilterType", choices, ValuesInfo.KeyMap)
            {
                LabelFunc = SoftpanelResources.Methods.RbwFilterType,

                // don't show the parameter enable state since we use the channel filter enable state
                // to handle CF filter enabled and the user APF enabled states
                UseParamEnabled = false,

                // dependent on filter bandwidth
                Modifier = new ValueModifier<ParamValue>(paramValue =>
                    ((EnumParamValue)paramValue).GetMemberInfo(RBWType.Gaussian).IsEnabled =
                        TxPowerMeas.IsChannelFilterAvailable(Data),
                    Data["TXP_InfoBw"]),
            };

            ((ViewData)BandWidth).AddValue(rbwFilterType);
        }

        /// <summary>
        /// Adds the meas setup view data. (Derived classes should implement ConstructMeasSetupViewData instead).
        /// </summary>
        private void AddMeasSetupViewData()
        {
            ConstructMeasSetupViewData(ValuesInfo);
        }

        /// <summary>
        /// Constructs the measurement setup view data for the measurement.
        /// </summary>
        /// <param name="info">The specific parameter information for this view.</param>
        protected virtual void ConstructMeasSetupViewData(ValuesInfo info)
        {
            // Add throws on a key that already exists, so this method can run only once for a
            // given key map.
            info.KeyMap.Add("EnableNonStdMeasurements", Names.EnableNonStdMeasurements);
            info.KeyMap.Add(Names.RadioStandard, Names.RadioStandard);
            TxPowerMeasSetupViewData measSetup = new TxPowerMeasSetupViewData(Measurement, info, ServiceContext);

            // Merge setup data into the setup data
            measSetup.Merge(new MeasSetupSettingsViewData(Measurement, info, ServiceContext));
            measSetup.Merge(new GlobalViewData(Measurement, info, ServiceContext));
            measSetup.Merge(new MeasStandardViewData(Measurement, info, ServiceContext));

            MeasSetup = measSetup;
        }

        /// <summary>
        /// Adds the sweep view data.
        /// </summary>
        /// <param name="sweepTimeDataObjName">The key that should be used for the sweep time parameter.</param>
        /// <remarks>This is a complete replacement for the default implementation which does not hook up bindings to TxP Traces and Bargraphs</remarks>
        protected void AddTxpSweepViewData(string sweepTimeDataObjName)
        {
            // An empty or null key keeps the existing SweepTime mapping; otherwise the old entry
            // is removed first because Add would throw on a duplicate key.
            if (!string.IsNullOrEmpty(sweepTimeDataObjName))
            {
                if (ValuesInfo.KeyMap.ContainsKey("SweepTime"))
                {
                    ValuesInfo.KeyMap.Remove("SweepTime");
                }

                ValuesInfo.KeyMap.Add("SweepTime", sweepTimeDataObjName);
            }

            Sweep = new SweepViewData(Measurement, ValuesInfo, ServiceContext);
        }

        /// <summary>
        /// Add display view data.
        /// </summary>
        private void AddDisplayViewData()
        {
            // Display uses an empty values info, so it gets none of this measurement's key
            // remapping.
            Display = new DisplayViewData(Measurement, new ValuesInfo(), ServiceContext);
        }

        /// <summary>
        /// Adds the measurement bar view data for the measurement.
        /// </summary>
        protected virtual void AddMeasBarViewData()
        {
            MeasBar = new TxPowerMeasBarViewData(Measurement, ValuesInfo, ServiceContext);
        }

        /// <summary>
        /// Adds the input output view data.
        /// </summary>
        /// <param name="readOnlyState">Indicates if the state should be read-only.</param>
        /// <remarks>This is a complete replacement for the default implementation.</remarks>
        protected override void AddInputOutputViewData(bool readOnlyState = true)
        {
            InputOutput = this.CreateInputOutputViewData(readOnlyState, ValuesInfo, false, false, false);
        }
    }

    /// <summary>
    /// Represent the CALDEMEX view data for the Tx power measurement.
    /// </summary>
    internal class CaldemexTxpViewData : TxpSharedViewData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CaldemexTxpViewData"/> class.
        /// </summary>
        /// <param name="meas">The Tx Power measurement.</param>
        /// <param name="info">The specific parameter information for this view.</param>
        /// <param name="serviceContext">The service context.</param>
        public CaldemexTxpViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// Adds the sweep view data.
        /// </summary>
        protected override void AddSweepViewData()
        {
            this.AddTxpSweepViewData("TXP_SweepTime");
        }
    }

    /// <summary>
    /// Represent the GSM view data for the Tx power measurement.
    /// </summary>
    internal class GsmTxpViewData : TxpSharedViewData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GsmTxpViewData"/> class.
        /// </summary>
        /// <param name="meas">The Tx Power measurement.</param>
        /// <param name="info">The specific parameter information for this view.</param>
        /// <param name="serviceContext">The service context.</param>
        public GsmTxpViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// Adds the center freq view data.
        /// </summary>
        protected override void AddFrequencyViewData()
        {
            GsmFrequencyViewData frequencyView = new GsmFrequencyViewData(Measurement, ValuesInfo, ServiceContext);
            frequencyView.Merge(new GsmMeasSetupRadioViewData(Measurement, ValuesInfo, ServiceContext, true));

            Frequency = frequencyView;
        }

        /// <summary>
        /// Adds the sweep view data.
        /// </summary>
        /// <remarks>This is a complete replacement for the default implementation which does not hook up bindings to TxP Traces and Bargraphs</remarks>
        protected override void AddSweepViewData()
        {
            // The GSM sweep time is bound to the in-slot parameter and shown in slots rather than
            // seconds.
            this.AddTxpSweepViewData("TXP_SweepTimeInSlot");

            // Convert to slots
            NumericParamValue sweepTimeValue = (NumericParamValue)Sweep.Values["SweepTime"];
            sweepTimeValue.Units = new Units(SoftpanelResources.SlotsUnit);
            sweepTimeValue.Converter = new SingleUnitConverter(SoftpanelResources.SlotsUnit);
        }

        /// <summary>
        /// Constructs the measurement setup view data for the measurement.
        /// </summary>
        /// <param name="info">The specific parameter information for this view.</param>
        protected override void ConstructMeasSetupViewData(ValuesInfo info)
        {
            // The info argument is not used; the GSM setup reads the shared values info and omits
            // the key map entries the base adds and the standard panel.
            TxPowerMeasSetupViewData measSetup = new TxPowerMeasSetupViewData(Measurement, this.ValuesInfo, this.ServiceContext);

            // Merge setup data into window
            measSetup.Merge(new MeasSetupSettingsViewData(Measurement, this.ValuesInfo, this.ServiceContext));
            measSetup.Merge(new GlobalViewData(Measurement, this.ValuesInfo, this.ServiceContext));
            measSetup.Merge(new GsmMeasSetupRadioViewData(Measurement, this.ValuesInfo, this.ServiceContext, true));

            MeasSetup = measSetup;
        }

        /// <summary>
        /// Adds the measurement bar view data for the measurement.
        /// </summary>
        protected override void AddMeasBarViewData()
        {
            base.AddMeasBarViewData();

            // The center frequency key is removed after the base bar has been built, so only the
            // GSM bar built below lacks it; the key stays removed for everything that reads the
            // map later.
            ValuesInfo.KeyMap.Remove("CenterFrequency");

            ViewData measBar = MeasBar as ViewData;
            measBar.Merge(new GsmMeasBarViewData(Measurement, this.ValuesInfo, this.ServiceContext));
        }
    }
}
