/*
 * Builds the settings panel data for this GSM measurement. It merges several shared GSM setup
 * groups into one container, then adds three limit values and a burst sync choice. Each limit is a
 * numeric value whose backing parameter is picked from the current radio device and, for frequency
 * error, from the base station type. The burst sync helper is public and static so another view
 * can add the same choice to its own container.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common.ViewData;
using Keysight.XFramework;

namespace Xsa.Presentation.Pfer
{
	/// <summary>
	/// GSM PFER MeasSetup view data.
	/// </summary>
	class PferMeasSetupViewData : MeasSetupViewData
	{
		/// <summary>
		/// Initialize a new instance.
		/// </summary>
		public PferMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
			: base(meas, info, context)
		{
			// Each group's values are merged into this container in turn; the GSM radio group is
			// created with its flag argument set to true, as in the frequency view.
			this.Merge(new MeasSetupSettingsViewData(meas, info, context));
			this.Merge(new GsmMeasSetupSettingsViewData(meas, info, context));
			this.Merge(new GsmMeasSetupRadioViewData(meas, info, context, true));
			this.Merge(new GsmMeasSetupCarrierSetupViewData(meas, info, context));
			this.Merge(new GsmMeasSetupBurstSyncViewData(meas, info, context));
			this.Merge(new GsmMeasSetupAdvBurstSyncViewData(meas, info, context));
			this.Merge(new GsmMeasSetupMeasTimeViewData(meas, info, context));
            // Unlike the other groups, the frequency group is merged with extra arguments: null
            // and a list naming the center frequency parameter.
            this.Merge(new GsmFrequencyViewData(meas, info, context), null, new List<String>() { "Center Frequency" });

            this.AddLimitsViewData();

            AddBurstTypeViewData(this);
		}

        /// <summary>
        /// Adds one enum value, bound to the PferBurstSync parameter, to any given view data, with
        /// labels for the training sequence and RF amplitude sync types. Being static, it lets the
        /// measurement bar add the same value to its own container.
        /// </summary>
        public static void AddBurstTypeViewData(ViewData viewData)
        {
            // Maps each offered sync type to its label provider; only these two sync types get
            // labels.
            var lableDic = new Dictionary<object, LabelProvider>();


            lableDic.Add(GsmBurstSyncType.TrainingSeq, new LabelProvider()
            {
                LabelFunc = () => SoftpanelResources.Methods.TrainingSeq()
            });

            lableDic.Add(GsmBurstSyncType.RfAmplitude, new LabelProvider
            {
                LabelFunc = () => SoftpanelResources.Methods.RfAmplitude()
            });

            viewData.AddValue(new EnumParamValue(viewData.Data, "PferBurstSync", lableDic, viewData.ValuesInfo.KeyMap)
            {
                LabelFunc = () => SoftpanelResources.Methods.BurstSync()
            });

        }


		#region Limits

		/// <summary>
		/// Add the Limits ViewData.
		/// </summary>
		private void AddLimitsViewData()
		{
			// The radio device and base station type parameters are fetched once here, captured by
			// the modifier lambdas below and passed to each modifier alongside them.
			this.AddOnOffValue("Limit Test", () => SoftpanelResources.Methods.LimitTest());
			var radioDevice = this.Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device");
			var btsType = this.Data.SafeGet<IEnumParameter>("BTSType");

			NumericParamValue val = new NumericParamValue(this.Data, "LimitRmsPhaseError", this.ValuesInfo.KeyMap);
			val.LabelFunc = () => SoftpanelResources.Methods.RMSPhaseError();
			val.Units = new Units("°");
			// The modifier swaps the shown parameter between the BTS and MS limit and rebuilds the
			// degree converter with that parameter's format string, so the display format follows
			// whichever limit is bound.
			val.Modifier = new ValueModifier<ParamValue>(paramValue =>
			{
				var mag = radioDevice.Value == RadioDevice.Bts ? this.Data.SafeGet<IDoubleParameter>("RMS Phase Error Limit for BTS") : this.Data.SafeGet<IDoubleParameter>("RMS Phase Error Limit for MS");
				paramValue.Converter = new SingleUnitConverter("°", mag.FormatString);
				paramValue.SafeSwapParam(mag);
			}, radioDevice);
			this.AddValue(val);

			val = new NumericParamValue(this.Data, "LimitPeakPhaseError", this.ValuesInfo.KeyMap);
			val.LabelFunc = () => SoftpanelResources.Methods.PeakPhaseError();
			val.Units = new Units("°");
			val.Modifier = new ValueModifier<ParamValue>(paramValue =>
			{
				var mag = radioDevice.Value == RadioDevice.Bts ? this.Data.SafeGet<IDoubleParameter>("Peak Phase Error Limit for BTS") : this.Data.SafeGet<IDoubleParameter>("Peak Phase Error Limit for MS");
				paramValue.Converter = new SingleUnitConverter("°", mag.FormatString);
				paramValue.SafeSwapParam(mag);
			}, radioDevice);
			this.AddValue(val);

			val = new NumericParamValue(this.Data, "LimitFrequencyError", this.ValuesInfo.KeyMap);
			val.LabelFunc = () => SoftpanelResources.Methods.FrequencyError();
			val.Units = new Units("ppm");
			// Frequency error depends on both the radio device and the base station type, so both
			// are passed; the parameter choice is left to GetFreqErrorLimitParameter.
			val.Modifier = new ValueModifier<ParamValue>(paramValue =>
			{
				var mag = this.GetFreqErrorLimitParameter();
				paramValue.Converter = new SingleUnitConverter("ppm", mag.FormatString);
				paramValue.SafeSwapParam(mag);
			}, radioDevice, btsType);
			this.AddValue(val);
		}

		/// <summary>
		/// Returns the MS limit unless the radio device is a BTS. For a BTS it returns the mBTS
		/// limit for the three micro types, the pBTS limit for pico, and the general BTS limit for
		/// any other type. For example, BTS with Micro2 yields the mBTS limit, while MS with Pico
		/// still yields the MS limit.
		/// </summary>
		private IDoubleParameter GetFreqErrorLimitParameter()
		{
			var radioDevice = this.Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device");
			var btsType = this.Data.SafeGet<IEnumParameter>("BTSType");
			// Default for any non-BTS device; the base station type is not consulted then.
			var magnitude = this.Data.SafeGet<IDoubleParameter>("Frequency Error Limit for MS");
			if (radioDevice.Value == RadioDevice.Bts)
			{
				// The untyped enum value is cast to GsmBtsType to choose the branch.
				switch ((GsmBtsType)btsType.Value)
				{
					case GsmBtsType.Micro1:
					case GsmBtsType.Micro2:
					case GsmBtsType.Micro3:
						magnitude = this.Data.SafeGet<IDoubleParameter>("Frequency Error Limit for mBTS");
						break;
					case GsmBtsType.Pico:
						magnitude = this.Data.SafeGet<IDoubleParameter>("Frequency Error Limit for pBTS");
						break;
					default:
						magnitude = this.Data.SafeGet<IDoubleParameter>("Frequency Error Limit for BTS");
						break;
				}
			}
			return magnitude;
		}

		#endregion
	}
}
