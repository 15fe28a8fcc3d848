/*
 * Builds the parameter values for the digital demodulation setup view from the measurement's data
 * dictionary: modulation format, symbol rate, points per symbol, measure and reference filter
 * types, filter alpha and filter BT. Each Add method returns early when its key is in
 * ValuesInfo.ExcludeKeys. Otherwise it wraps a dictionary parameter in a param value, attaches a
 * label and either units or an enum label map, and registers it with AddValue. Alpha and BT
 * visibility and the ZigBee format choices depend on other enum parameters, which modifier lambdas
 * and the private IsXxx helpers read.
 */
using System;
using System.Collections.Generic;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.QpskEvm;
using Keysight.XFramework;

namespace Xsa.Presentation.DDemod
{
	internal class MeasDemodViewData : ViewData
	{
		public MeasDemodViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
		{
			// Measurement and Data must be assigned before any Add call, because every Add method
			// and IsXxx helper reads parameters from this.Data.
			this.Measurement = meas;
			this.Data = this.Measurement.DataDictionary;

			// If the key "NoneStandard" is among the excluded keys, the ZigBee variant is used,
			// which limits the formats by radio standard; otherwise the common modulation format
			// value is used.
			if (info.ExcludeKeys.Contains("NoneStandard"))
				this.AddModFormat_ZigBee();
			else
				this.AddModFormat_Common();

			this.AddSymbolRate();
			this.AddPointsPerSymbol();
			this.AddMeasFilters();
			this.AddRefFilters();
			this.AddFilterAlpha();
			this.AddFilterBT();
		}

		private void AddModFormat_Common()
		{
			// Unlike the other Add methods, this one goes on only when ModulationFormatDialog is
			// present in ExcludeKeys; if it is absent, no modulation format value is added.
			if (!ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.ModulationFormatDialog))
				return;
			var modFormat = new EnumParamValue(this.Data, Agilent.SA.Names.ModulationFormat);
			modFormat.LabelFunc = SoftpanelResources.Methods.ModulationFormat;
			this.AddValue(modFormat);
		}

		private void AddModFormat_ZigBee()
		{
			if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.ModulationFormat))
				return;

			// Only these three formats are offered in this variant, each mapped to its display
			// label; GetMemberInfo in the modifier below looks them up by the same enum keys.
			var extentOptions = new Dictionary<object, LabelProvider> {
				{ModulationFormat.OffsetQPSK, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.OffsetQPSK}},
				{ModulationFormat.Bpsk, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.Bpsk}},
				{ModulationFormat.FSK2, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.FSK2}},
			};

			// The radio standard parameter is fetched once here and captured by the modifier
			// lambda, which reads its current Value each time it runs.
			var radio = this.Data.SafeGet<IEnumParameter>(Agilent.SA.Names.RadioStandard) as SA.Data.IEnumParameter;
			var modFormat_zigbee = new EnumParamValue(Data, Agilent.SA.Names.ModulationFormat, extentOptions);
			modFormat_zigbee.LabelFunc =SoftpanelResources.Methods.ModulationFormat;
			// Parameter-driven enabling is turned off here, while the modifier below sets
			// IsEnabled on each member directly.
			modFormat_zigbee.UseParamEnabled = false;

			// With radio standard NoneStandard, OffsetQPSK and Bpsk are enabled and FSK2 is
			// disabled. With Std802_15_4_2450 only FSK2 is enabled. With any other standard all
			// three are disabled.
			modFormat_zigbee.Modifier = new ValueModifier<ParamValue>(pv =>
			{
				var alpha145 = (pv as EnumParamValue).GetMemberInfo(ModulationFormat.OffsetQPSK);
				var alpha290 = (pv as EnumParamValue).GetMemberInfo(ModulationFormat.Bpsk);
				var alpha500 = (pv as EnumParamValue).GetMemberInfo(ModulationFormat.FSK2);

				alpha145.IsEnabled = (DigitalDemodRadioStandard)radio.Value == DigitalDemodRadioStandard.NoneStandard;
				alpha290.IsEnabled = (DigitalDemodRadioStandard)radio.Value == DigitalDemodRadioStandard.NoneStandard;
				alpha500.IsEnabled = (DigitalDemodRadioStandard)radio.Value == DigitalDemodRadioStandard.Std802_15_4_2450;
			}, radio);
			this.AddValue(modFormat_zigbee);
		}

		private void AddSymbolRate()
		{
			if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.SymbolRate))
				return;
			var symbolRate = new NumericParamValue(this.Data, Agilent.SA.Names.SymbolRate);
			symbolRate.LabelFunc = SoftpanelResources.Methods.SymbolRate;
			symbolRate.Units = UnitTerminations.FrequencyUnits;
			this.AddValue(symbolRate);
		}

		private void AddPointsPerSymbol()
		{
			if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.PointsPerSymbol))
				return;
			var pointsPerSymbol = new NumericParamValue(this.Data, Agilent.SA.Names.PointsPerSymbol);
			pointsPerSymbol.LabelFunc = SoftpanelResources.Methods.PointsPerSymbol;
			pointsPerSymbol.Units = Units.NoUnits;
			this.AddValue(pointsPerSymbol);
		}

		private void AddMeasFilters()
		{
			if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.MeasFilterType))
				return;
			// Cosine is labelled as root raised cosine in this measure filter map, whereas the
			// reference map below gives Cosine and RootCos separate labels.
			var measFilterDict = new Dictionary<object, LabelProvider>();

			measFilterDict.Add(MeasFilterType.None, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.None });
			measFilterDict.Add(MeasFilterType.Cosine, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.FilterTypeRootRaisedCosine });
			measFilterDict.Add(MeasFilterType.Gaussian, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.FilterTypeGaussian });
			measFilterDict.Add(MeasFilterType.Rect, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.FilterTypeRectangular });
			measFilterDict.Add(MeasFilterType.LowPass, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.FilterTypeLowPass });
			measFilterDict.Add(MeasFilterType.Edge, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.FilterTypeEdge });
			measFilterDict.Add(MeasFilterType.IS95BasebandPhaseComp, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.FilterTypeIs95BasePhaseComp });
			measFilterDict.Add(MeasFilterType.UserDefined, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.CommonUserDefined });

			var measFilter = new EnumParamValue(this.Data, Agilent.SA.Names.MeasFilterType, measFilterDict);
			measFilter.LabelFunc = SoftpanelResources.Methods.MeasFilter;
			this.AddValue(measFilter);
		}

		private void AddRefFilters()
		{
			if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.RefFilterType))
				return;
			// In this reference filter label map, ZigBee2450Mhz is shown with the rectangular
			// one-symbol-duration label rather than a label of its own.
			var refFiltersDict = new Dictionary<object, LabelProvider>();
			refFiltersDict.Add(RefFilterType.Cosine, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.FilterTypeRaisedCosine });
			refFiltersDict.Add(RefFilterType.RootCos, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.FilterTypeRootRaisedCosine });
			refFiltersDict.Add(RefFilterType.Gaussian, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.FilterTypeGaussian });
			refFiltersDict.Add(RefFilterType.Rect, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.FilterTypeRectangular });
			refFiltersDict.Add(RefFilterType.IS95, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.FilterTypeIs95Baseband });
			refFiltersDict.Add(RefFilterType.EDGE, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.FilterTypeEdge });
			refFiltersDict.Add(RefFilterType.Half_Sine, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.FilterTypeHalfSine });
			refFiltersDict.Add(RefFilterType.ZigBee2450Mhz, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.FilterTypeRectOneSymbolDuration });
			refFiltersDict.Add(RefFilterType.RCos_3Symbols, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.FilterTypeRcThreeSymbolDuration });
			refFiltersDict.Add(RefFilterType.RCos_4Symbols, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.FilterTypeRcFourSymbolDuration });
			refFiltersDict.Add(RefFilterType.SOQPSK_TG, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.FilterTypeSoqpskTg });
			refFiltersDict.Add(RefFilterType.ApcoRCosine_Phase2, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.FilterTypeRcApcoPhase2 });
			refFiltersDict.Add(RefFilterType.UserDefined, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.CommonUserDefined });

			var refFilter = new EnumParamValue(this.Data, Agilent.SA.Names.RefFilterType, refFiltersDict);
			refFilter.LabelFunc = SoftpanelResources.Methods.RefFilter;
			this.AddValue(refFilter);
		}

		private void AddFilterAlpha()
		{
			if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.FilterAlpha))
				return;

			// Both filter type parameters are passed to the ValueModifier, because alpha's
			// visibility depends on both and its read-only state depends on the reference type.
			var tmpMeasFilterType = this.Data.SafeGet<IEnumParameter>(Agilent.SA.Names.MeasFilterType) as SA.Data.IEnumParameter;
			var tmpRefFilterType = this.Data.SafeGet<IEnumParameter>(Agilent.SA.Names.RefFilterType) as SA.Data.IEnumParameter;
			var tmpFilterAlpha = new NumericParamValue(this.Data, Agilent.SA.Names.FilterAlpha);
			tmpFilterAlpha.LabelFunc = SoftpanelResources.Methods.FilterAlpha;
			// The initial state is computed once here, and the modifier repeats the same two
			// checks each time it runs.
			tmpFilterAlpha.IsVisible = IsAlphaKeyVisible();
			tmpFilterAlpha.IsReadOnly = IsAlphaKeyReadOnly();
			tmpFilterAlpha.Modifier = new ValueModifier<ParamValue>((pv) =>
			{
				pv.IsVisible = IsAlphaKeyVisible();
				pv.IsReadOnly = IsAlphaKeyReadOnly();
			}, tmpMeasFilterType, tmpRefFilterType);
			this.AddValue(tmpFilterAlpha);
		}

		private void AddFilterBT()
		{
			if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.FilterBT))
				return;

			// BT has the same dependencies as alpha, but only its visibility changes; it is never
			// set read-only.
			var tmpMeasFilterType = this.Data.SafeGet<IEnumParameter>(Agilent.SA.Names.MeasFilterType) as SA.Data.IEnumParameter;
			var tmpRefFilterType = this.Data.SafeGet<IEnumParameter>(Agilent.SA.Names.RefFilterType) as SA.Data.IEnumParameter;
			var tmpFilterBT = new NumericParamValue(this.Data, Agilent.SA.Names.FilterBT);
			tmpFilterBT.LabelFunc = SoftpanelResources.Methods.BT;
			tmpFilterBT.IsVisible = IsBTKeyVisible();
			tmpFilterBT.Modifier = new ValueModifier<ParamValue>((pv) =>
			{
				pv.IsVisible = IsBTKeyVisible();
			}, tmpMeasFilterType, tmpRefFilterType);
			this.AddValue(tmpFilterBT);
		}

		/// <summary>
		/// Alpha is shown when either the measure or the reference filter counts as cosine by
		/// DDemodMeasUtils; the enum values are cast directly from the parameters' Value.
		/// </summary>
		private bool IsAlphaKeyVisible()
		{
			var tmpMeasFilterType = this.Data.SafeGet<IEnumParameter>(Agilent.SA.Names.MeasFilterType) as SA.Data.IEnumParameter;
			var tmpRefFilterType = this.Data.SafeGet<IEnumParameter>(Agilent.SA.Names.RefFilterType) as SA.Data.IEnumParameter;
			return DDemodMeasUtils.IsCosineMeasFilter((MeasFilterType)tmpMeasFilterType.Value)
				|| DDemodMeasUtils.IsCosineRefFilter((RefFilterType)tmpRefFilterType.Value);
		}

		/// <summary>
		/// Only the reference filter matters: Half_Sine makes alpha read-only even when the measure
		/// filter is cosine, and every other reference type leaves it editable.
		/// </summary>
		private bool IsAlphaKeyReadOnly()
		{
			var tmpRefFilterType = this.Data.SafeGet<IEnumParameter>(Agilent.SA.Names.RefFilterType) as SA.Data.IEnumParameter;
			return (RefFilterType)tmpRefFilterType.Value == RefFilterType.Half_Sine;
		}

		/// <summary>
		/// This mirrors IsAlphaKeyVisible with the Gaussian tests, so BT is shown when either
		/// filter counts as Gaussian.
		/// </summary>
		private bool IsBTKeyVisible()
		{
			var tmpMeasFilterType = this.Data.SafeGet<IEnumParameter>(Agilent.SA.Names.MeasFilterType) as SA.Data.IEnumParameter;
			var tmpRefFilterType = this.Data.SafeGet<IEnumParameter>(Agilent.SA.Names.RefFilterType) as SA.Data.IEnumParameter;
			return DDemodMeasUtils.IsGaussianMeasFilter((MeasFilterType)tmpMeasFilterType.Value)
				|| DDemodMeasUtils.IsGaussianRefFilter((RefFilterType)tmpRefFilterType.Value);
		}
	}
}
