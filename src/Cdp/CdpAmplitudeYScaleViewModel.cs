/*
 * Adapts the shared amplitude Y-scale panel to CDP result windows. When the selected result
 * changes, a proxy is resolved to its inner view model. That view model is then classified as a
 * CDP bar graph or as one of the magnitude error, phase error, EVM or symbol power traces. The
 * reference level and scale-per-division values are rebound to that window's parameters by name
 * suffix, and only the controls that apply are shown. A dependency on the measurement type also
 * resets the reference level's units and converter while a bar graph is selected. Both type lists
 * are filled before Initialize runs.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Measurements.CodeDomainWcdma;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Cdp
{
	[View(typeof(AmplitudeYScaleView))]
	internal class CdpAmplitudeYScaleViewModel : AmplitudeYScaleViewModel
	{
		#region Constructors
		public CdpAmplitudeYScaleViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// These are trace windows that also carry reference position and auto-scale
			// parameters. Matching uses Contains on GetType(), so a subclass of one of these types
			// does not match.
			_magPhaseEvmSymbolPowerViewList = new List<Type>()
				{
					typeof (CdpMagnitudeErrorViewModel), typeof (CdpPhaseErrorViewModel), typeof (CdpEvmViewModel),	typeof (CdpSymbolPowerViewModel)
				};
			// Symbol power is the one trace whose reference level is shown in dBm rather than in
			// the window's own units.
			_symbolPowerList = new List<Type>()
				{
					typeof (CdpSymbolPowerViewModel)
				};

			if (GetType() == typeof (CdpAmplitudeYScaleViewModel))
				Initialize(viewData);

			// Whenever the measurement type changes, the reference level units are chosen again so
			// they keep in step with it.
			AddValue(new DependencyValue(Data, "MeasTypeDependency", MeasType)
				{
					ChangedAction = AdjustConverterAndUnitsForCdpGraph
				});
		}

		private void AdjustConverterAndUnitsForCdpGraph()
		{
			// This acts only when the selected result itself is a CDP bar graph. In any other
			// case, the units set by OnSelectedResultChanged are left in place.
			var selectedResult = NavigationService.SelectedResult;
			if (selectedResult == null)
				return;
			var viewModel = selectedResult as CdpBarGraphViewModelBase;
			if (viewModel == null)
				return;
			// Control gives dBm and any other type gives dB, both shown with two decimals.
			var referenceLevel = (NumericParamValue)Values["ReferenceLevel"];
			referenceLevel.Converter = MeasType.Value.Equals(MeasResultsType.Control) ? new SingleUnitConverter("dBm", "{0:f2}") : new SingleUnitConverter("dB", "{0:f2}");
			referenceLevel.Units = MeasType.Value.Equals(MeasResultsType.Control) ? Units.dBm : UnitTerminations.DbUnits;
			// Raises a change so bound views pick up the new converter and units.
			referenceLevel.NotifyChange();
		}
		#endregion

		#region Implementation of isActiveViewModelChanged

		protected override void OnSelectedResultChanged(SelectionChangeInfo selection)
		{
			var currentViewModel = NavigationService.GetViewModel(selection.Selection);
			if (currentViewModel == null)
				return;
			// A proxy that holds a view model is replaced by that inner view model, so the type
			// checks below see the real window. A proxy with no inner view model is kept as is.
			var proxyResultViewModel = currentViewModel as ProxyResultViewModel;
			if (proxyResultViewModel != null && proxyResultViewModel.ViewModelValue.Value != null)
				currentViewModel = proxyResultViewModel.ViewModelValue.Value;
			var proxyResultViewModelType = currentViewModel.GetType();
			var isMagPhaseEvmSymbolViewPresent = _magPhaseEvmSymbolPowerViewList.Contains(proxyResultViewModelType);
			var isSymbolPowerViewPresent = _symbolPowerList.Contains(proxyResultViewModelType);
			var isCdpBarGraph = currentViewModel is CdpBarGraphViewModelBase;
			var isMeasTypeControl = MeasType.Value.Equals(MeasResultsType.Control);
			// Because && binds before ||, a bar graph under Control gives true and shows dBm. A
			// bar graph under any other type gives false and takes the window's units. Symbol
			// power gives true under any type.
			var isYScaleRefUnitDBm = isSymbolPowerViewPresent || isCdpBarGraph && isMeasTypeControl;
			if (isCdpBarGraph || isMagPhaseEvmSymbolViewPresent)
			{
				// Both kinds are cast to ICdpWindow. Its suffix, appended to names such as
				// YScaleRef, selects that window's own parameters.
				var winNameSuffix = ((ICdpWindow)currentViewModel).WindowNameSuffix;
				SetRefParameter(winNameSuffix, ((ICdpWindow)currentViewModel).YScaleUnits, ((ICdpWindow)currentViewModel).YScaleConverter, isYScaleRefUnitDBm);
				SetScaleParameter(winNameSuffix, ((ICdpWindow)currentViewModel).YScaleUnits, ((ICdpWindow)currentViewModel).YScaleConverter);
			}
			// Only the trace windows have reference position and auto-scale parameters to rebind,
			// and only they show those two controls.
			if (isMagPhaseEvmSymbolViewPresent)
				SetRefPosAndAutoScaleParameter(((ICdpWindow)currentViewModel).WindowNameSuffix);
			((NumericParamValue)Values["ReferenceLevel"]).IsVisible = isCdpBarGraph || isMagPhaseEvmSymbolViewPresent;
			((NumericParamValue)Values["ScalePerDivision"]).IsVisible = isCdpBarGraph || isMagPhaseEvmSymbolViewPresent;
			((EnumParamValue)Values["YRefPosition"]).IsVisible = isMagPhaseEvmSymbolViewPresent;
			((BooleanParamValue)Values["YAutoScaling"]).IsVisible = isMagPhaseEvmSymbolViewPresent;
		}
		#endregion

		#region helpers
		/// <summary>
		/// This is read from Data on each access, so it always reflects the current measurement
		/// type.
		/// </summary>
		private IEnumParameter MeasType
		{
			get { return Data.SafeGet<IEnumParameter>(NameStrings.MeasType); }
		}

		/// <summary>
		/// Sets units and converter first, then swaps in the window's parameter named YScaleDiv
		/// plus the suffix.
		/// </summary>
		private void SetScaleParameter(String windowNameSuffix, Units yScaleUnits, ValueConverter yScaleConverter)
		{
			var scaleParam = (NumericParamValue)Values["ScalePerDivision"];
			scaleParam.Converter = yScaleConverter;
			scaleParam.Units = yScaleUnits;
			scaleParam.SafeSwapParam<INumericParameter>(Data, DisplayNameStrings.YScaleDiv + windowNameSuffix);
		}

		/// <summary>
		/// Works like SetScaleParameter for the reference level, except that dBm with two decimals
		/// replaces the window's units when the flag is set.
		/// </summary>
		private void SetRefParameter(String windowNameSuffix, Units yScaleUnits, ValueConverter yScaleConverter, bool isYScaleRefUnitDBm)
		{
			var refParam = (NumericParamValue)Values["ReferenceLevel"];
			refParam.Converter = isYScaleRefUnitDBm ? new SingleUnitConverter("dBm", "{0:f2}") : yScaleConverter;
			refParam.Units = isYScaleRefUnitDBm ? Units.dBm : yScaleUnits;
			refParam.SafeSwapParam<INumericParameter>(Data, DisplayNameStrings.YScaleRef + windowNameSuffix);
		}

		private void SetRefPosAndAutoScaleParameter(String windowNameSuffix)
		{
			((ParamValue)Values["YRefPosition"]).SafeSwapParam<IEnumParameter>(Data, DisplayNameStrings.YScaleRefPos + windowNameSuffix);
			((ParamValue)Values["YAutoScaling"]).SafeSwapParam<IBooleanParameter>(Data, DisplayNameStrings.YScaleAuto + windowNameSuffix);
		}

		#endregion

		#region private members
		/// <summary>
		/// Both lists are filled once in the constructor and only read afterwards.
		/// </summary>
		private readonly List<Type> _magPhaseEvmSymbolPowerViewList;
		private readonly List<Type> _symbolPowerList;
		#endregion
	}
}
