/*
 * Builds view data for the trigger hardkey panel. The constructor adds only the trigger settings
 * diagram action. Derived types can call the protected AddGenericTriggerParameters to add trigger
 * level, delay, delay state, slope and zero-span delay compensation values. Each of these is added
 * only when the key map names it and the data holds the mapped key, so a measurement without a
 * given parameter gets no control for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.SA.Hooks;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation
{
	/// <summary>
	/// Base View Data for the Triggering hard key
	/// </summary>
	/// <remarks>
	/// This class contains the core view data logic for trigger measurements. It is to be used as the basis
	/// for adding other fields that may be required for extensions.
	/// </remarks>
	internal class TriggerBaseViewData : ViewData
	{
		public TriggerBaseViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
			: base(meas, info, serviceContext)
		{
			// Only the settings action is added here; the generic trigger parameters are left for
			// derived classes to add through AddGenericTriggerParameters.
			AddParameters(info);
		}

		private void AddParameters(ValuesInfo info)
		{   
			AddTriggerSettingsAction();
		}

		protected void AddGenericTriggerParameters(ValuesInfo info)
		{
			// Both checks are needed: a key-map entry alone is not enough if the measurement data
			// lacks that parameter. A missing one is skipped without error.
			if (info.KeyMap.ContainsKey(nameof(ValuesInfo.TriggerLevel)) && Data.Contains(info.KeyMap[nameof(ValuesInfo.TriggerLevel)]))
			{
				// Level takes amplitude units, and delay below takes time units.
				NumericParamValue triggerLevel = new NumericParamValue(Data, info.KeyMap[nameof(ValuesInfo.TriggerLevel)], null, true)

				{LabelFunc = SoftpanelResources.Methods.TriggerLevel, Units = UnitTerminations.AmplitudeUnits};
				AddValue(triggerLevel);
			}

			if (info.KeyMap.ContainsKey(nameof(ValuesInfo.TriggerDelay)) && Data.Contains(info.KeyMap[nameof(ValuesInfo.TriggerDelay)]))
			{
				NumericParamValue triggerDelay = new NumericParamValue(Data, info.KeyMap[nameof(ValuesInfo.TriggerDelay)], null, true)

				{LabelFunc = SoftpanelResources.Methods.TriggerDelay1, Units = UnitTerminations.TimeUnits};
				AddValue(triggerDelay);
			}

			if (info.KeyMap.ContainsKey(nameof(ValuesInfo.TriggerDelayState)) && Data.Contains(info.KeyMap[nameof(ValuesInfo.TriggerDelayState)]))
			{
				// Delay state sets its label type through the constructor, while zero-span
				// compensation sets InitLabelType as a property.
				var triggerDelayState = new BooleanParamValue(Data,
					info.KeyMap[nameof(ValuesInfo.TriggerDelayState)],
					BoolLabelType.NewValue);
				AddValue(triggerDelayState);
			}

			if (info.KeyMap.ContainsKey(nameof(ValuesInfo.TriggerSlope)) && Data.Contains(info.KeyMap[nameof(ValuesInfo.TriggerSlope)]))
			{
				// Slope choices are limited to Positive and Negative, in that order.
				var triggerSlope = new EnumParamValue(Data,
						info.KeyMap[nameof(ValuesInfo.TriggerSlope)],
						new List<object> {Slope.Positive, Slope.Negative}) {LabelFunc = SoftpanelResources.Methods.TriggerSlope1};
				AddValue(triggerSlope);
			}

			if (info.KeyMap.ContainsKey(nameof(ValuesInfo.ZeroSpanDelayComp)) && Data.Contains(info.KeyMap[nameof(ValuesInfo.ZeroSpanDelayComp)]))
			{
				var zeroSpanDelayComp = new BooleanParamValue(Data, info.KeyMap[nameof(ValuesInfo.ZeroSpanDelayComp)])
					{InitLabelType = BoolLabelType.NewValue, LabelFunc = SoftpanelResources.Methods.ZeroSpanDelayComp1};
				AddValue(zeroSpanDelayComp);
			}
		}

		private void AddTriggerSettingsAction()
		{
			// The action's name is taken with nameof from the same resource method that supplies
			// its label.
			var actionValue = new ActionValue(nameof(SoftpanelResources.Methods.TriggerSettingsDiagram), null)
				{LabelFunc = SoftpanelResources.Methods.TriggerSettingsDiagram};
			actionValue.Action = () => { };
			AddValue(actionValue);
		}
	}
}
