/*
 * Builds the parameter values for the digital demodulation time setup view: measure interval,
 * burst search length, state and threshold, sync search state, offset and pattern, actual
 * acquisition time and measure offset. Each Add method skips its value when the key is in
 * ValuesInfo.ExcludeKeys; otherwise it wraps the data dictionary parameter, sets its label, units
 * and converter, and registers it. The measure interval and sync search offset share one symbol
 * converter field, and the acquisition time and measure offset are kept read-only.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework;

namespace Xsa.Presentation.DDemod
{
	internal class MeasTimeViewData : ViewData
	{
		public MeasTimeViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
		{
			// Data must be set before the Add calls, since each of them builds its value from this
			// dictionary.
			this.Measurement = meas;
			this.Data = this.Measurement.DataDictionary;

			this.AddMeasInterval();
			this.AddSearchLength();
			this.AddBurstSearchState();
			this.AddBurstSearchThreshold();
			this.AddSyncSearchState();
			this.AddSyncSearchOffset();
			this.AddSyncPattern();
			this.AddActualAcqTime();
			this.AddMeasOffsetSymbol();
		}

		private void AddMeasInterval()
		{
			if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.MeasInterval))
				return;
			var measInterval = new NumericParamValue(this.Data, Agilent.SA.Names.MeasInterval);
			measInterval.LabelFunc = SoftpanelResources.Methods.MeasInterval;
			measInterval.Units = UnitTerminations.SymbolsUnits;
			// The shared symbolConverter is used here, and SyncSearchOffset uses the same
			// instance.
			measInterval.Converter = symbolConverter;
			this.AddValue(measInterval);
		}

		private void AddSearchLength()
		{
			if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.BurstSearchLength))
				return;
			var burstSearchLength = new NumericParamValue(this.Data, Agilent.SA.Names.BurstSearchLength);
			burstSearchLength.LabelFunc = SoftpanelResources.Methods.SearchLength;
			burstSearchLength.Units = UnitTerminations.TimeUnits;
			this.AddValue(burstSearchLength);
		}

		private void AddBurstSearchState()
		{
			if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.BurstSearchState))
				return;
			// On/off states go through the base class AddOnOffValue instead of a hand-built param
			// value.
			this.AddOnOffValue(Agilent.SA.Names.BurstSearchState, SoftpanelResources.Methods.BurstSearch);
		}

		private void AddBurstSearchThreshold()
		{
			if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.BurstSearchThreshold))
				return;
			NumericParamValue BurstSearchThreshold = new NumericParamValue(this.Data, Agilent.SA.Names.BurstSearchThreshold);
			BurstSearchThreshold.LabelFunc = SoftpanelResources.Methods.BurstSearchThreshold;
			// The threshold gets its own dB converter instead of the shared symbol converter, and
			// its units match that converter.
			BurstSearchThreshold.Converter = new NumericConverter(UnitTerminations.DbUnits, 2);
			BurstSearchThreshold.Units = UnitTerminations.DbUnits;
			this.AddValue(BurstSearchThreshold);
		}

		private void AddSyncSearchState()
		{
			if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.SyncSearchState))
				return;
			AddOnOffValue(Agilent.SA.Names.SyncSearchState, SoftpanelResources.Methods.SyncSearch);
		}

		private void AddSyncPattern()
		{
			if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.SyncPattern))
				return;
			// The sync pattern is a string parameter with no units or converter.
			var syncPattern = new StringParamValue(this.Data, Agilent.SA.Names.SyncPattern);
			syncPattern.LabelFunc = SoftpanelResources.Methods.SyncPattern;
			this.AddValue(syncPattern);
		}

		private void AddSyncSearchOffset()
		{
			if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.SyncSearchOffset))
				return;
			var SyncSearchOffset = new NumericParamValue(this.Data, Agilent.SA.Names.SyncSearchOffset);
			SyncSearchOffset.LabelFunc = SoftpanelResources.Methods.SyncOffset;
			SyncSearchOffset.Units = UnitTerminations.SymbolsUnits;
			SyncSearchOffset.Converter = symbolConverter;
			this.AddValue(SyncSearchOffset);
		}

		private void AddActualAcqTime()
		{
			if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.ActualAcqTime))
				return;
			var actaulAcqTime = new NumericParamValue(this.Data, Agilent.SA.Names.ActualAcqTime);
			actaulAcqTime.LabelFunc = SoftpanelResources.Methods.AcquisitionTime;
			actaulAcqTime.Units = UnitTerminations.TimeUnits;
			// Read-only is set at creation, and the modifier, which has no dependency parameters,
			// sets it again each time it runs.
			actaulAcqTime.IsReadOnly = true;
			actaulAcqTime.Modifier = new ValueModifier<ParamValue>(pv => pv.IsReadOnly = true);
			this.AddValue(actaulAcqTime);
		}

		private void AddMeasOffsetSymbol()
		{
			if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.EvmCalcStartIndexInSymbol))
				return;
			var tmpEvmCalcStartIndexInSymbol = new NumericParamValue(this.Data, Agilent.SA.Names.EvmCalcStartIndexInSymbol);
			tmpEvmCalcStartIndexInSymbol.LabelFunc = SoftpanelResources.Methods.MeasOffset;
			tmpEvmCalcStartIndexInSymbol.Units = UnitTerminations.SymbolsUnits;
			// Unlike the interval and sync offset, the measure offset builds its own symbol
			// converter with an extra argument. Like the acquisition time, it is locked read-only
			// both at creation and in its modifier.
			tmpEvmCalcStartIndexInSymbol.Converter = new NumericConverter(UnitTerminations.SymbolsUnits, 2);
			tmpEvmCalcStartIndexInSymbol.IsReadOnly = true;
			tmpEvmCalcStartIndexInSymbol.Modifier = new ValueModifier<ParamValue>(pv => pv.IsReadOnly = true);
			this.AddValue(tmpEvmCalcStartIndexInSymbol);
		}

		/// <summary>
		/// Instance field initializers run before the constructor body, so this converter already
		/// exists when AddMeasInterval and AddSyncSearchOffset read it.
		/// </summary>
		private NumericConverter symbolConverter = new NumericConverter(UnitTerminations.SymbolsUnits);
	}
}
