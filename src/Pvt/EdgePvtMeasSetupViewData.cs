/*
 * Assembles the EDGE PvT meas setup view data by merging the common settings view data and a
 * series of GSM view data pieces, then adding its own values: a three-choice burst sync enum, a
 * two-choice average type enum, the limit values with an Advanced tab label, and the capture
 * length in slots. The two static helpers let other view data reuse the burst sync and average
 * type values.
 */
using System;
using System.Collections.Generic;
using Xsa.Presentation.Common.ViewData;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.PvT;
using Keysight.XFramework;

namespace Xsa.Presentation.Pvt
{
	class EdgePvtMeasSetupViewData : MeasSetupViewData
	{
		public EdgePvtMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
		{
			Merge(new MeasSetupSettingsViewData(meas, info, context));

			Merge(new Xsa.Presentation.Common.ViewData.GsmMeasSetupSettingsViewData(meas, info, context));
			Merge(new GsmMeasSetupRadioViewData(meas, info, context, true));
			Merge(new GsmMeasSetupCarrierSetupViewData(meas, info, context));
			Merge(new Xsa.Presentation.Common.ViewData.GsmMeasSetupMeasTimeViewData(meas, info, context));
			Merge(new GsmMeasSetupBurstSyncViewData(meas, info, context));
			Merge(new GsmMeasSetupAdvBurstSyncViewData(meas, info, context));
			Merge(new GsmMeasSetupModSchemeViewData(meas, info, context));
			AddBurstSyncViewValue(this);
			AddAverageTypeViewValue(Data, info);
			AddLimitsViewValues();

			// PvT_CaptureNumFrames is shown under the Meas Time label, with the slots unit as its
			// only unit.
			AddNumericValue("PvT_CaptureNumFrames", new Units(SoftpanelResources.SlotsUnit),
				() => SoftpanelResources.Methods.MeasTime,
				null,
				null,
				new SingleUnitConverter(SoftpanelResources.SlotsUnit, null)
			);
		}

		public static void AddBurstSyncViewValue(ViewData viewData)
		{
			// Only these three burst sync types are offered, in this order.
			var values = new List<object>() { GsmBurstSyncType.SynchAnywhere, GsmBurstSyncType.SynchonSync, GsmBurstSyncType.SynchonTSC };
			viewData.AddValue(new EnumParamValue(viewData.Data, "BurstSync", values, viewData.ValuesInfo.KeyMap)
			{
				LabelFunc = SoftpanelResources.Methods.BurstSync
			});
		}

		private void AddAverageTypeViewValue(IDataDictionary data, ValuesInfo valuesInfo)
		{
			AddValue(CreateAverageTypeParamValue(data, valuesInfo));
		}

		/// <summary>
		/// Offers only CaptureAverage and Off, in that order, under the long average type label;
		/// being internal static, it can be used without an instance.
		/// </summary>
		internal static EnumParamValue CreateAverageTypeParamValue(IDataDictionary data, ValuesInfo valuesInfo)
		{
			var values = new List<object>();
			values.Add(AverageTypePvTGsm.CaptureAverage);
			values.Add(AverageTypePvTGsm.Off);
			var valueEnum = new EnumParamValue(data, "Average Type", values, valuesInfo.KeyMap)
			{
				LabelFunc = SoftpanelResources.Methods.AverageTypeLong
			};
			return valueEnum;
		}

		private void AddLimitsViewValues()
		{
			AddOnOffValue("PvT_LimitTest", SoftpanelResources.Methods.LimitTest, null, null);
			AddEnumValue("PvT_LimitMaskType", typeof(LimitMaskType), SoftpanelResources.Methods.LimitMask, null, null);
			AddEnumValue("PvT_ApplyCustomMask", typeof(GsmPvtCustomMaskType), SoftpanelResources.Methods.ApplyCustomMask, null, null);

			// The Advanced entry is a local label keyed by AdvancedTab.
			AddValue(new LocalLabel(AdvancedTab)
			{
				LabelFunc = SoftpanelResources.Methods.Advanced
			});
		}


	}
}
