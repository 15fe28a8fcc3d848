/*
 * Builds the bindings for the scan table dialog page. For each range index, it reads one element
 * from each of a set of per-range parameter arrays in Data and registers a value for it. The
 * value's name is a field prefix plus the 1-based range number. The enable, auto-mode and
 * selection flags become boolean values, the frequencies, times and counts become numeric values,
 * and the preamp and RF input become enum values. Everything is registered inside Initialize,
 * which the constructor runs only for this exact type.
 */
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Measurements.FrequencyScan;
using Xsa.Presentation;
using SOFTPANEL_RESOURCE = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.FrequencyScan
{
	/// <summary>
	/// data bindings for the Scan Table
	/// </summary>
	[ViewAttribute(typeof(FscScanTableView))]	
	public class ScanTableViewModel : DialogPageViewModelEx
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ScanTableViewModel"/> class.
		/// </summary>
		/// <param name="viewData">The data for this view</param>
		/// <param name="parent">The parent viewmodel</param>
		/// <param name="viewLocator">The view locator</param>
		/// <param name="serviceContext">The service context</param>
		public ScanTableViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
		: base(viewData, parent, viewLocator, serviceContext)
		{

			// When a derived type is constructed, Initialize is skipped here, so that type's
			// constructor has to call it or no table values are registered.
			if (GetType() == typeof(ScanTableViewModel))
			{
				this.Initialize();
			}
		}
		/// <summary>
		/// Grid base value initialize
		/// </summary>
		protected void Initialize()
		{
			// Base setup runs before any range values are added, so the AddValue calls below come
			// after the base page's own values.
			base.Initialize();

			//Range Table Values
			for (int i = 0; i < RangeParameterStateFactory.numberOfRanges; i++)
			{
				// i is a zero-based index into each array, and the array is looked up again for
				// every parameter in every pass. The explicit cast throws InvalidCastException if
				// the element is not an IBooleanParameter.
				var rangeState = (IBooleanParameter)Data.SafeGet<IBooleanParameterArray>(NameStrings.RangeState)[i];
				// A fresh local is captured in each pass because the for-loop variable i is shared
				// across passes. A lambda reading i would show the final count for every range,
				// while this one shows its own number, for example "1" when i is 0.
				string labelIndexText = (i + 1).ToString();
				// The label is rebuilt each time LabelFunc is called, so it follows the current
				// resource text followed by the range number, for example the Range text plus "
				// 1".
				AddValue(new BooleanParamValue(rangeState, "RangeEnabled" + (i + 1)) { LabelFunc = () => { return SOFTPANEL_RESOURCE.Methods.Range() + " " + labelIndexText; } });

				var rangeStartFreq = (INumericParameter)Data.SafeGet<INumericParameterArray>(NameStrings.RangeStartFreq)[i];
				// Value names must stay unique across ranges, which the index suffix gives. For
				// example, i = 2 yields "StartFreq3" and "StopFreq3".
				AddValue(new NumericParamValue(rangeStartFreq, "StartFreq" + (i + 1)) { LabelFunc = SOFTPANEL_RESOURCE.Methods.StartFreq, Units = UnitTerminations.FrequencyUnits });

				var rangeStopFreq = (INumericParameter)Data.SafeGet<INumericParameterArray>(NameStrings.RangeStopFreq)[i];
				AddValue(new NumericParamValue(rangeStopFreq, "StopFreq" + (i + 1)) { LabelFunc = SOFTPANEL_RESOURCE.Methods.StopFreq, Units = UnitTerminations.FrequencyUnits });

				var rangeRbw = (IFrequencyParameter)Data.SafeGet<IFrequencyParameterArray>(NameStrings.RangeRBW)[i];
				AddValue(new NumericParamValue(rangeRbw, "Rbw" + (i + 1)) { LabelFunc = SOFTPANEL_RESOURCE.Methods.RBW, Units = UnitTerminations.FrequencyUnits });

				var rangeRbwAuto = (IBooleanParameter)Data.SafeGet<IBooleanParameterArray>(NameStrings.RangeRBWMode)[i];
				// Auto-mode flags get no LabelFunc and use the short boolean label form.
				AddValue(new BooleanParamValue(rangeRbwAuto, "RbwAuto" + (i + 1), BoolLabelType.Short));

				var rangeDwellTime = (INumericParameter)Data.SafeGet<INumericParameterArray>(NameStrings.RangeMeasTime)[i];
				AddValue(new NumericParamValue(rangeDwellTime, "DwellTime" + (i + 1)) { LabelFunc = SOFTPANEL_RESOURCE.Methods.DwellTime, Units = UnitTerminations.TimeUnits});

				var rangeDwellTimeAuto = (IBooleanParameter)Data.SafeGet<IBooleanParameterArray>(NameStrings.RangeMeasTimeMode)[i];
				AddValue(new BooleanParamValue(rangeDwellTimeAuto,"DwellTimeAuto" + (i + 1), BoolLabelType.Short));

				var rangeStepSize = (INumericParameter)Data.SafeGet<INumericParameterArray>(NameStrings.RangeStep)[i];
				AddValue(new NumericParamValue(rangeStepSize, "StepSize" + (i + 1)) { LabelFunc = SOFTPANEL_RESOURCE.Methods.StepSize, Units = UnitTerminations.FrequencyUnits });

				var rangeStepSizeAuto = (IBooleanParameter)Data.SafeGet<IBooleanParameterArray>(NameStrings.RangeStepMode)[i];
				AddValue(new BooleanParamValue(rangeStepSizeAuto, "StepSizeAuto" + (i + 1), BoolLabelType.Short));

				var rangeScanTime = (INumericParameter)Data.SafeGet<INumericParameterArray>(NameStrings.RangeScanTime)[i];
				AddValue(new NumericParamValue(rangeScanTime, "ScanTime" + (i + 1)) { LabelFunc = SOFTPANEL_RESOURCE.Methods.ScanTime, Units = UnitTerminations.TimeUnits});

				var rangeScanTimeAuto = (IBooleanParameter)Data.SafeGet<IBooleanParameterArray>(NameStrings.RangeScanTimeMode)[i];
				AddValue(new BooleanParamValue(rangeScanTimeAuto, "ScanTimeAuto" + (i + 1), BoolLabelType.Short));

				var rangeScanPts = (INumericParameter)Data.SafeGet<INumericParameterArray>(NameStrings.RangeScanPoints)[i];
				// Scan points is a count, so unlike the frequency and time values it is given no
				// Units.
				AddValue(new NumericParamValue(rangeScanPts, "ScanPts" + (i + 1)) { LabelFunc = SOFTPANEL_RESOURCE.Methods.ScanPoints  });

				var rangeScanPtsAuto = (IBooleanParameter)Data.SafeGet<IBooleanParameterArray>(NameStrings.RangeScanPointsMode)[i];
				AddValue(new BooleanParamValue(rangeScanPtsAuto, "ScanPtsAuto" + (i + 1), BoolLabelType.Short));

				var rangePprbw = (INumericParameter)Data.SafeGet<INumericParameterArray>(NameStrings.RangePPRBW)[i];
				// Points per RBW and its selection flag below, like log percent and its flag, are
				// added as value/flag pairs. The flag's label comes from a separate resource.
				AddValue(new NumericParamValue(rangePprbw, "Pprbw" + (i + 1)) { LabelFunc = SOFTPANEL_RESOURCE.Methods.PointsPerRBW });

				var rangePprbwSelected = (IBooleanParameter)Data.SafeGet<IBooleanParameterArray>(NameStrings.RangePPRBWMode)[i];
				AddValue(new BooleanParamValue(rangePprbwSelected, "PprbwSelected" + (i + 1)) { LabelFunc = () => { return SOFTPANEL_RESOURCE.Methods.RbwPoints(); } });

				var rangeLogPercent = (INumericParameter)Data.SafeGet<INumericParameterArray>(NameStrings.RangeLogPercent)[i];
				AddValue(new NumericParamValue(rangeLogPercent, "LogPercent" + (i + 1)) { LabelFunc = SOFTPANEL_RESOURCE.Methods.LogPercentOfFreq });

				var rangeLogPercentSelected = (IBooleanParameter)Data.SafeGet<IBooleanParameterArray>(NameStrings.RangeLogPercentMode)[i];
				AddValue(new BooleanParamValue(rangeLogPercentSelected, "LogPercentSelected" + (i + 1)) { LabelFunc = () => { return SOFTPANEL_RESOURCE.Methods.DynamicRbw(); } });

				var rangeLockedAtten = (INumericParameter)Data.SafeGet<INumericParameterArray>(NameStrings.RangeAtten)[i];
				AddValue(new NumericParamValue(rangeLockedAtten, "Atten" + (i + 1)) { LabelFunc = SOFTPANEL_RESOURCE.Methods.Atten });

				var rangeAutorange = (IBooleanParameter)Data.SafeGet<IBooleanParameterArray>(NameStrings.RangeAutorange)[i];
				AddValue(new BooleanParamValue(rangeAutorange, "Autorange" + (i + 1), BoolLabelType.Short));
				
				// This array is looked up by a literal key rather than a NameStrings constant, so
				// renaming the parameter must also update this string.
				var rangePreamp = (IEnumParameter<PreampMode>)Data.SafeGet<IEnumParameterArray<PreampMode>>("RangeIntPreampMode")[i];
				// null is passed as the second argument, and the label comes from LabelFunc.
				AddValue(new EnumParamValue(rangePreamp, null, "IntPreamp" + (i + 1)) { LabelFunc = SOFTPANEL_RESOURCE.Methods.InternalPreamp });					

				var rangeAutoPreamp = (IBooleanParameter)Data.SafeGet<IBooleanParameterArray>(NameStrings.RangeAutoPreamp)[i];
				AddValue(new BooleanParamValue(rangeAutoPreamp, "AutoPreamp" + (i + 1), BoolLabelType.Short));
				
				var rfInput = (IEnumParameter<RFInput>)Data.SafeGet<IEnumParameterArray<RFInput>>(NameStrings.RangeInput)[i];
				// IsVisible is read once, at Initialize, from the platform database Hashtable. If
				// the key is missing, the indexer returns null, and unboxing null to bool throws
				// NullReferenceException.
				AddValue(new EnumParamValue(rfInput, null, "RfInput" + (i + 1)) { LabelFunc = SOFTPANEL_RESOURCE.Methods.RFInput, IsVisible = (bool)Data.SafeGet<System.Collections.Hashtable>(NameStrings.PlatformDatabase)[KeyName.RF_PRESELECTOR_AVAIL] });
			}
		}
	}
}
