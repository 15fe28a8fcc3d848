/*
 * Adapts the shared amplitude Y-scale panel to the ORFS measurement by re-pointing its four
 * controls each time the selected result changes. OnSelectedResultChanged hands the selection to
 * SwitchContexts. SwitchContexts looks up the selection's view model and binds the reference
 * level, scale per division, reference position and auto-scale values to one of two sets of Data
 * parameters, or hides all four.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Orfs
{
    [View(typeof(AmplitudeYScaleView))]
    internal class OrfsAmplitudeYScaleViewModel : AmplitudeYScaleViewModel
    {
        #region CTOR
        public OrfsAmplitudeYScaleViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when this exact class is built, so a derived class's
            // constructor controls its own initialization.
            if (GetType() == typeof(OrfsAmplitudeYScaleViewModel))
            {
                Initialize(viewData);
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
            NumericParamValue topValue = (NumericParamValue)Values["ReferenceLevel"];
            // These four Values lookups are direct casts, so each key must exist with the expected
            // value type or the cast throws before any control is changed.
            NumericParamValue scaleDivParam = (NumericParamValue)Values["ScalePerDivision"];
            ParamValue yRef = (ParamValue)Values["YRefPosition"];
            ParamValue yScaleAuto = (ParamValue)Values["YAutoScaling"];


            // The type of the selection's view model chooses the parameter set; any other type, or
            // a null view model, reaches the final branch.
            IViewModel viewModel = NavigationService.GetViewModel(e.Selection);
            if (viewModel is OrfsSingleOffsetTraceViewModel)
            {
                topValue.IsVisible = true;
                // The single-offset trace uses the RfEnv-suffixed parameters, so its Y scale is
                // stored apart from the swept trace's; units are set again after each swap.
                topValue.SafeSwapParam<DoubleParameter>(Data, "YRefValueRfEnv");
                topValue.Units = UnitTerminations.DbmOnlyUnits;

                scaleDivParam.IsVisible = true;
                scaleDivParam.SafeSwapParam<DoubleParameter>(Data, "YScalePerDivRfEnv");
                scaleDivParam.Units = Units.ParseWithoutSemantics(UnitTerminations.DbTermination);

                yRef.IsVisible = true;
                yRef.SafeSwapParam<IEnumParameter>(Data, "YRefPosRfEnv");

                yScaleAuto.IsVisible = true;
                yScaleAuto.SafeSwapParam<BooleanParameter>(Data, "YAutoScaleRfEnv");
            }
            else if (viewModel is OrfsSweptTraceViewModel)
            {
                topValue.IsVisible = true;
                topValue.SafeSwapParam<DoubleParameter>(Data, "YRefValue");
                topValue.Units = UnitTerminations.DbmOnlyUnits;

                scaleDivParam.IsVisible = true;
                scaleDivParam.SafeSwapParam<DoubleParameter>(Data, "YScalePerDiv");
                scaleDivParam.Units = Units.ParseWithoutSemantics(UnitTerminations.DbTermination);

                yRef.IsVisible = true;
                yRef.SafeSwapParam<IEnumParameter>(Data, "YRefPosition");

                yScaleAuto.IsVisible = true;
                yScaleAuto.SafeSwapParam<BooleanParameter>(Data, "YAutoScaleSpectrum");
            }
            else
            {
                // Hiding only changes visibility; each value stays bound to the parameter it had
                // last.
                topValue.IsVisible = false;
                scaleDivParam.IsVisible = false;
                yRef.IsVisible = false;
                yScaleAuto.IsVisible = false;
            }
        }
        #endregion Control Functions
    }
}
