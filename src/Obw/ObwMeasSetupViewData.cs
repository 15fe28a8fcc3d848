/*
 * Builds the named values that the OBW Meas Setup panels bind to. It first merges the shared meas
 * setup settings, then adds OBW percent power, x dB, power reference, IF gain, limit values and
 * tab labels. AddLimit and AddLimitState are virtual and called from this constructor, so a
 * derived view data can swap those values. A derived override runs before the derived
 * constructor's own body.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.OccupiedBW;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;

namespace Xsa.Presentation.Obw
{
	/// <summary>
	/// This class is the OBW implemented form of the IViewDataEx interface
	/// 
	/// </summary>
	/// <seealso cref="MeasSetupViewData" />
	public class ObwMeasSetupViewData : MeasSetupViewData
	{
		#region Initialization
		public ObwMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
			: base(meas, info, context)
		{
            // Create and merge the meas setup settings
            var settings = new MeasSetupSettingsViewData(meas, info, context);
            // Shared settings go in before any OBW-specific value is added.
            Merge(settings);

            AddObwPower();
            AddXdB();
            AddPowerRef();
            AddIfGain();
			AddIfGainAuto();
			AddLimit();
			AddLimitState();
			AddLocalLabels();
		}
		#endregion

		#region Construction Helper Methods
		private void AddObwPower()
		{
            // Unitless, with the percent shown to two decimals through "{0:f2}".
            AddNumericValue("OBW Percent Pwr", Units.NoUnits, SoftpanelResources.Methods.PercentOfObwPower, null, null, new PercentConverter("{0:f2}"));
		}

		private void AddXdB()
		{
			AddNumericValue("x DB", Units.ParseWithoutSemantics(UnitTerminations.DbTermination), SoftpanelResources.Methods.xdB);
		}

		private void AddPowerRef()
		{
			// The choices come from the PowerRef enum.
			AddEnumValue("Power Ref Type", typeof(PowerRef), SoftpanelResources.Methods.PowerRef);
		}

		private void AddIfGain()
		{          
			// MeasSetupUtils builds the IF gain value from this view data's Data.
			AddValue(MeasSetupUtils.GetIFGainValue(Data));
		}

		private void AddIfGainAuto()
		{
			AddAutoManualValue("IFGainAuto");
		}

		/// <summary>
		/// Base limit is a plain numeric value in frequency units, labelled "Limit".
		/// </summary>
		protected virtual void AddLimit()
		{
            AddNumericValue("Limit", Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations), SoftpanelResources.Methods.Limit);
		}

		protected virtual void AddLimitState()
		{
			AddOnOffValue("Limit State", SoftpanelResources.Methods.Limit);
		}

		/// <summary>
		/// These labels are tab titles and a touch-setting string, not measurement parameters.
		/// </summary>
		private void AddLocalLabels()
		{
			// Eat the local labels to separate them from the main lists
			LocalLabelEx toAdd;

			// Add the tab labels
			toAdd = new LocalLabelEx("Averaging");
			toAdd.LabelFunc = SoftpanelResources.Methods.Averaging;
			AddValue(toAdd);

			toAdd = new LocalLabelEx("MeasSettings");
			toAdd.LabelFunc = SoftpanelResources.Methods.MeasSettings;
			AddValue(toAdd);

			toAdd = new LocalLabelEx("GlobalSettings");
			toAdd.LabelFunc = SoftpanelResources.Methods.GlobalSettingsTitle;
			AddValue(toAdd);

			// LimitsTab and AdvancedTab are tab names taken from the base view data.
			toAdd = new LocalLabelEx(LimitsTab);
			toAdd.LabelFunc = SoftpanelResources.Methods.Limit;
			AddValue(toAdd);

			toAdd = new LocalLabelEx(AdvancedTab);
			toAdd.LabelFunc = SoftpanelResources.Methods.Advanced;
			AddValue(toAdd);

            // Add the Touch Setting manually    
            LocalStringValue touchBeep = new LocalStringValue("TouchSetting");
            // Unlike the tab labels, which get a label function, this text is fetched once, at
            // construction.
            touchBeep.Value = SoftpanelResources.Methods.TouchSetting();
            AddValue(touchBeep);
		}
		#endregion
	}
}
