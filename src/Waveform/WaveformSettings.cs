/*
 * Builds the view data for the waveform measurement setup. The root merges the WCDMA standard
 * values and holds a settings tab and an advanced tab. Settings carries averaging, capture time,
 * sample rate, digital IF bandwidth and the label for the advanced tab. The advanced tab adds
 * phase noise, dither, IF gain, mixing and noise-correction values. Some of these appear only when
 * the platform database or the measurement data allows them.
 */
using System;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework;

namespace Xsa.Presentation.Waveform
{
    #region Waveform WCDMA
    /// <summary>
    /// 波形測定のMS ファクトリービューデータです。
    /// </summary>
    internal class WaveformMeasSetupViewData : MeasSetupViewData
    {
        #region Implementations

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public WaveformMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            var settings = new WaveformSettingsViewData(meas, info, serviceContext);
            var advanced = new AdvancedViewData(meas, info, serviceContext);

            // The settings view data is merged with the same advanced object that is then added as
            // the advanced tab.
            settings.Merge(advanced);

            // WCDMA measurement-standard values are merged into the root before the tabs are
            // attached.
            this.Merge(new WcdmaMeasStandardViewData(meas, info, serviceContext));
            this.AddChild(SettingsTab, settings);
            this.AddChild(AdvancedTab, advanced);
        }

        #endregion implements
    }
    #endregion Waveform WCDMA

    #region Waveform CommonParams
    /// <summary>
    /// 波形測定全般のファクトリーMS のViewDataです。
    /// </summary>
    internal class WaveformSettingsViewData : MeasSetupSettingsViewData
    {
        #region implements
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public WaveformSettingsViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // Each averaging value is paired with its auto value: average type with "Average Type
            // Auto", hardware averaging with "HwAveragingAuto".
            this.AddValue(MeasSetupUtils.GetAverageStateFactoryAverageTypeValue(this.Data));
            this.AddValue(ValueUtils.GetAutoValue(this.Data, "Average Type Auto"));
            this.AddValue(MeasSetupUtils.GetHwAverageValue(this.Data));
            this.AddValue(ValueUtils.GetAutoValue(this.Data, "HwAveragingAuto"));

            this.AddValue(WaveformUtils.GetCaptureTimeValue(this.Data));

            this.AddValue(WaveformUtils.GetSampleRateValue(this.Data));

            this.AddValue(WaveformUtils.GetDigitalIfBw(this.Data));

            // Advancedタブのラベルを作ります。
            var advanced = new LocalLabel("Advanced") { LabelFunc = SoftpanelResources.Methods.Advanced };
            // Added as a value so that settings has a label for the advanced tab.
            this.AddValue(advanced);
        }

        #endregion implements
    }
    #endregion Waveform CommonParams

    #region Waveform Advanced
    /// <summary>
    /// 波形測定の AdvancedタブのViewDataです。
    /// </summary>
    internal class AdvancedViewData : ViewData
    {
        #region implements
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public AdvancedViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // phase noise optimization state value
            this.AddValue(PhaseNoiseOptimizationUtils.GetPhaseNoiseOptValue(this.Data));

            // phase noise optimization Auto value
            this.AddValue(PhaseNoiseOptimizationUtils.GetPhaseNoiseOptAutoValue(this.Data));

            // ADC Dither state value
            this.AddValue(WaveformUtils.GetAdcDitherStateValue(this.Data));

            // ADC Dither Auto value
            this.AddValue(WaveformUtils.GetAdcDitherAutoValue(this.Data));

            // LO Dither state value
            var dataService = InstrumentServiceProvider.GetService<ISystemDataService>();
            // Without the system data service, there is no platform table.
            var platformHashtable = dataService == null ? null : dataService.DataDictionary.SafeGet<System.Collections.Hashtable>("PlatformDatabase");

            // The "AuxWBDIFAvailable" flag is read from the platform database. A missing service
            // leaves no database, which counts as the auxiliary path being unavailable.
            bool auxWbdifAvailable = platformHashtable != null && (bool)platformHashtable["AuxWBDIFAvailable"];
            // The LO dither value is added only when the platform reports the auxiliary path.
            if (auxWbdifAvailable)
            {
                this.AddValue(WaveformUtils.GetLoDitherStateValue(this.Data));
            }

			// IF gain state, auto and offset are added whatever the platform reports.
			this.AddValue(WaveformUtils.GetIfGainStateValue(this.Data));

            // IF Gain Auto value
            this.AddValue(ValueUtils.GetAutoValue(this.Data, "IFGainAuto"));

            // IF Gain Offset value
            this.AddValue(MeasSetupUtils.GetIfGainOffsetValue(this.Data));

            // Mixing Mode
            var loMixingMode = this.Data.SafeGet<EnumParameter>("LoMixingMode");
            // Enabled is checked once here. The mixing-mode value is not added later if the
            // parameter becomes enabled afterwards.
            if (loMixingMode.Enabled)
            {
                this.AddValue(WaveformUtils.GetMixingMode(this.Data));
            }

            // Noise Corrections
            var valueKeysDictionary = this.ValuesInfo.KeyMap;
            // The noise-correction value is added only when the key map maps "NoiseCorrections"
            // and the data holds the mapped parameter. The checks run in order, so the map indexer
            // is reached only after ContainsKey succeeds.
            if ((valueKeysDictionary != null) &&
                (valueKeysDictionary.Count > 0) &&
                (valueKeysDictionary.ContainsKey(@"NoiseCorrections")) &&
                (this.Data.Contains(valueKeysDictionary[@"NoiseCorrections"])))
            {
                // Bound through the key map and shown as On/Off.
                var noiseCorrectionValue = new BooleanParamValue(this.Data, @"NoiseCorrections", valueKeysDictionary)
                {
                    InitLabelType = BoolLabelType.OnOff,
                    LabelFunc = SoftpanelResources.Methods.NoiseFloorExtension
                };
                this.AddValue(noiseCorrectionValue);
            }
        }

        #endregion implements
    }
    #endregion Waveform Advanced
}
