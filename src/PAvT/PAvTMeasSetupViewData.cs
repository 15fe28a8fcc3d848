/*
 * Builds the PAvT Meas Setup panel data. When the measurement's data dictionary holds the matching
 * key, it adds numeric parameters for measurement time, points and frequency error and an enum
 * choice for measurement type. It always adds the auto-couple value, a "Measure Frequency Error"
 * button and a measurement-preset action. The button forwards to the measurement's PAvT
 * setup-actions interface.
 */
using System;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Agilent.SA.Types;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework;

namespace Xsa.Presentation.PAvT
{
	class PAvTMeasSetupViewData : ViewData
	{
		public PAvTMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
			: base(meas, info, serviceContext)
		{
			AddParameters();
		}

		private void AddParameters()
		{
			// A key missing from Data just leaves its control out of the panel, so the panel
			// adapts to the parameters the measurement exposes.
			if (Data.Contains(Agilent.SA.Names.MeasTime))
			{
				NumericParamValue parameter = new NumericParamValue(Data, Agilent.SA.Names.MeasTime, null, true);
				parameter.LabelFunc = SoftpanelResources.Methods.MeasTime;
				// Only the time units are offered as terminations for this entry.
				parameter.Units = UnitTerminations.TimeUnits;
				base.AddValue(parameter);
			}

			if (Data.Contains("PAvTPoints"))
			{
				NumericParamValue parameter = new NumericParamValue(Data, "PAvTPoints", null, true);
				parameter.LabelFunc = SoftpanelResources.Methods.Points;
				base.AddValue(parameter);
			}

			if (Data.Contains("PAvTMeasType"))
			{
				base.AddEnumValue("PAvTMeasType", typeof(Keysight.SA.Measurements.PAvT.PAvTMeasType), SoftpanelResources.Methods.MeasType);
			}

			if (Data.Contains("PAvTFrequencyError"))
			{
				NumericParamValue parameter = new NumericParamValue(Data, "PAvTFrequencyError", null, true);
				parameter.LabelFunc = SoftpanelResources.Methods.FrequencyError;
				base.AddValue(parameter);
			}

			// Unlike the parameters above, the auto-couple value is added without checking for any
			// key.
			base.AddValue(MeasSetupUtils.GetAutoCoupleValue(Data));


			ActionValue action = new ActionValue("MeasureFrequencyError", null);
			action.LabelFunc = SoftpanelResources.Methods.MeasureFrequencyError;
			// The label and the callback are both set before AddValue registers the action.
			action.Action = DoMeasureFrequencyError;
			AddValue(action);

			AddImmediateActionValue("Measurement Preset Immediate Action", SoftpanelResources.Methods.MeasPreset);
		}

		/// <summary>
		/// This runs when the button is pressed and asks the measurement for the interface at that
		/// moment. If the measurement does not implement the interface, the press does nothing.
		/// </summary>
		private void DoMeasureFrequencyError()
		{
			Keysight.SA.Measurements.PAvT.IPAvTSetupActions iSetupActions = Measurement.GetInterface<Keysight.SA.Measurements.PAvT.IPAvTSetupActions>();
			if (iSetupActions != null)
			{
				iSetupActions.MeasureFrequencyError();
			}
		}

	}
}
