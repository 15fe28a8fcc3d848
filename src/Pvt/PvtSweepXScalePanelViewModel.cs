using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using System;
using System.Collections.Generic;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pvt
{
	/// <summary>
	/// Defines the properties and commands for a sweep X scale panel.  Use this class for CA results that have
	/// a separate X scale for each result.
	/// </summary>
	[View(typeof(PvtSweepXScalePanelView))]
	internal class PvtSweepXScalePanelViewModel : SweepXScalePanelViewModel
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the PvtSweepXScalePanelViewModel class with the view model/model pair,
		/// parent view model, view locator and service context.
		/// </summary>
		/// <param name="viewData">The view model/model pair.</param>
		/// <param name="parent">The parent view model.</param>
		/// <param name="viewLocator">The view locator.</param>
		/// <param name="serviceContext">Service context provided to the view model.</param>
		public PvtSweepXScalePanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// Only call Initialize if derived class is done with its initialization
			if (GetType() == typeof(PvtSweepXScalePanelViewModel))
			{
				// Initialize runs only when this is the most derived type, so a subclass can
				// finish its own setup first and then call Initialize itself, avoiding a second
				// run.
				Initialize();
			}
		}
		#endregion

		#region Initialize
		/// <summary>
		/// Initialize the object.
		/// </summary>
		protected void Initialize()
		{
			// base should be called first
			base.Initialize();
			var xScaleRef = Values.SafeGetValue<NumericParamValue>("XScaleRef");
			var xScalePerDiv = Values.SafeGetValue<NumericParamValue>("XScalePerDiv");
			// Both scale values are reconfigured as time quantities with second units, since the
			// PVT X axis is a time axis; this runs once, so every parameter swapped in later must
			// also be a time parameter.
			xScaleRef.Units = UnitTerminations.TimeUnits;
			xScaleRef.Converter = new TimeConverter(TimeConverter.DisplayFormat.SecondsUnits);
			xScalePerDiv.Units = UnitTerminations.TimeUnits;
			xScalePerDiv.Converter = new TimeConverter(TimeConverter.DisplayFormat.SecondsUnits);
		}
		#endregion

		/// <summary>
		/// Rebinds the four X scale values to the parameter set of the newly selected trace, or
		/// hides them when the selection has no PVT time scale.
		/// </summary>
		protected override void OnSelectedResultChanged(SelectionChangeInfo e)
		{
			var xScaleRefPv = Values.SafeGetValue<NumericParamValue>("XScaleRef");
			var xScalePerDivPv = Values.SafeGetValue<NumericParamValue>("XScalePerDiv");
			var xScaleRefPosPv = Values.SafeGetValue<ParamValue>("XScaleRefPos");
			var xScaleAutoPv = Values.SafeGetValue<ParamValue>("XScaleAuto");

			IViewModel vm = null;
			// The change info can be null; the values are then treated as having no PVT trace
			// selected and are hidden.
			if (null != e)
			{
				vm = NavigationService.GetViewModel(e.Selection);
			}

			// Switch Contexts based on the type of the currently selected results view model
			var pvtRvm = vm as PvtTraceResultViewModel;
			// Any selection other than a PVT trace result hides all four values and leaves their
			// current bindings unchanged.
			if (null == pvtRvm)
			{
				xScaleRefPv.IsVisible = false;
				xScalePerDivPv.IsVisible = false;
				xScaleRefPosPv.IsVisible = false;
				xScaleAutoPv.IsVisible = false;
				return;
			}

			// Visibility is set before the switch so that the default branch can hide the values
			// again for trace types it does not recognise.
			xScaleRefPv.IsVisible = true;
			xScalePerDivPv.IsVisible = true;
			xScaleRefPosPv.IsVisible = true;
			xScaleAutoPv.IsVisible = true;

			IDictionary<string, string> info = ViewData.ValuesInfo.KeyMap;
			// Each trace type keeps its own reference, per-division, reference position and auto
			// settings, so switching traces does not carry one trace's scale across to another.
			switch (pvtRvm.ViewLocator.LeafTokenName)
			{
				case "RfEnvelope":
					// Switch parameters
					xScaleRefPv.SafeSwapParam<ITimeParameter>(Data, "XScaleRef", info);
					xScalePerDivPv.SafeSwapParam<ITimeParameter>(Data, "XScalePerDiv", info);
					xScaleRefPosPv.SafeSwapParam<IEnumParameter>(Data, "XScaleRefPos", info);
					xScaleAutoPv.SafeSwapParam<IBooleanParameter>(Data, "XScaleAuto", info);
					break;
				case "RiseTraceResult":
					// Switch parameters
					xScaleRefPv.SafeSwapParam<ITimeParameter>(Data, "XReferenceLevelRise", info);
					xScalePerDivPv.SafeSwapParam<ITimeParameter>(Data, "XScalePerDivisionRise", info);
					xScaleRefPosPv.SafeSwapParam<IEnumParameter>(Data, "XRefPositionRise", info);
					xScaleAutoPv.SafeSwapParam<IBooleanParameter>(Data, "XAutoScalingRise", info);
					break;
				case "FallTraceResult":
					// Switch parameters
					xScaleRefPv.SafeSwapParam<ITimeParameter>(Data, "XReferenceLevelFall", info);
					xScalePerDivPv.SafeSwapParam<ITimeParameter>(Data, "XScalePerDivisionFall", info);
					xScaleRefPosPv.SafeSwapParam<IEnumParameter>(Data, "XRefPositionFall", info);
					xScaleAutoPv.SafeSwapParam<IBooleanParameter>(Data, "XAutoScalingFall", info);
					break;
				case "MultiSlotTraceResult":
					// Switch parameters
					xScaleRefPv.SafeSwapParam<ITimeParameter>(Data, "XReferenceLevelMultiSlot", info);
					xScalePerDivPv.SafeSwapParam<ITimeParameter>(Data, "XScalePerDivisionMultiSlot", info);
					xScaleRefPosPv.SafeSwapParam<IEnumParameter>(Data, "XRefPositionMultiSlot", info);
					xScaleAutoPv.SafeSwapParam<IBooleanParameter>(Data, "XAutoScalingMultiSlot", info);
					break;
				// An unknown leaf name hides the values rather than leaving them bound to the
				// previous trace's parameters.
				default:
					xScaleRefPv.IsVisible = false;
					xScalePerDivPv.IsVisible = false;
					xScaleRefPosPv.IsVisible = false;
					xScaleAutoPv.IsVisible = false;
					break;
			}
		}
	}
}
