/*
 * Adapts the shared sweep X-scale panel to the ORFS measurement, re-pointing its four controls
 * when the selected result changes. SwitchContexts takes the selection's view model and binds the
 * X reference, scale per division, reference position and auto-scale to RF envelope parameters in
 * time units or spectrum parameters in frequency units. If the view model is neither type, it
 * hides all four controls. In every case it ends by sending a change notification for each
 * control.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Orfs
{
    [View(typeof(SweepXScalePanelView))]
    internal class OrfsSweepXScalePanelViewModel : SweepXScalePanelViewModel
    {
        #region CTOR
        public OrfsSweepXScalePanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact-type check lets a derived class run initialization from its own
            // constructor instead.
            if (GetType() == typeof(OrfsSweepXScalePanelViewModel))
            {
                Initialize();
            }
        }
        #endregion CTOR

        #region Event Handlers
        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            SwitchContexts(e);
        }
        #endregion Event Handlers

        #region Control Functions
        private void SwitchContexts(SelectionChangeInfo e)
        {
            // Navigate to viewmodel for the spectrum parameters, as opposed to getting
            // graph data from combining the spectrum parameter and the current selection
            NumericParamValue topValue = (NumericParamValue)Values["XScaleRef"];
            // These direct casts require all four keys to exist with these value types; otherwise
            // the cast throws before any control is changed.
            NumericParamValue perDiv = (NumericParamValue)Values["XScalePerDiv"];
            ParamValue refPosParam = (ParamValue)Values["XScaleRefPos"];
            ParamValue autoScale = (ParamValue)Values["XScaleAuto"];


            // The trace type decides both the parameter set and the unit family; a null or other
            // view model takes the hiding branch.
            IViewModel viewModel = NavigationService.GetViewModel(e.Selection);
            if (viewModel is OrfsSingleOffsetTraceViewModel)
            {
                topValue.IsVisible = true;
                topValue.SafeSwapParam<DoubleParameter>(Data, "XRefValueRfEnv");
                // A single-offset trace has a time axis, so both the reference value and the
                // per-division step are parsed as time units.
                topValue.Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);

                perDiv.IsVisible = true;
                perDiv.SafeSwapParam<DoubleParameter>(Data, "XScalePerDivRfEnv");
                perDiv.Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);

                refPosParam.IsVisible = true;
                refPosParam.SafeSwapParam<IEnumParameter>(Data, "XRefPosRfEnv");

                autoScale.IsVisible = true;
                autoScale.SafeSwapParam<BooleanParameter>(Data, "XAutoScaleRfEnv");
            }
            else if (viewModel is OrfsSweptTraceViewModel)
            {
                topValue.IsVisible = true;
                topValue.SafeSwapParam<DoubleParameter>(Data, "XRefValueSpectrum");
                // A swept trace has a frequency axis, so frequency units replace the time units
                // that an earlier selection may have set.
                topValue.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);

                perDiv.IsVisible = true;
                perDiv.SafeSwapParam<DoubleParameter>(Data, "XScalePerDivSpectrum");
                perDiv.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);

                refPosParam.IsVisible = true;
                refPosParam.SafeSwapParam<IEnumParameter>(Data, "XRefPosSpectrum");

                autoScale.IsVisible = true;
                autoScale.SafeSwapParam<BooleanParameter>(Data, "XAutoScaleSpectrum");
            }
            else
            {
                topValue.IsVisible = false;
                perDiv.IsVisible = false;
                refPosParam.IsVisible = false;
                autoScale.IsVisible = false;
            }
            // Each control gets a notification after all visibility and binding changes, including
            // in the hiding branch, so the panel refreshes with the final state.
            topValue.NotifyChange();
            perDiv.NotifyChange();
            refPosParam.NotifyChange();
            autoScale.NotifyChange();
        }
        #endregion Control Functions
    }
}
