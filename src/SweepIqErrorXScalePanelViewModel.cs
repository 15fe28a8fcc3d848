/*
 * X-scale settings panel for sweep IQ-error results, placed under an XScale child locator. On each
 * result selection it chooses the data keys for the selected result: magnitude, phase or EVM
 * error. It shows the four X-scale controls and binds them to those keys only for those results.
 * The code-number range and Expand controls are shown only when the selection is a proxy wrapping
 * a CdpBarGraphViewModelBase.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(SweepXScalePanelView))]
    class SweepIqErrorXScalePanelViewModel : SettingsPanelViewModelEx
    {
        // Constructor
        public SweepIqErrorXScalePanelViewModel(IViewDataEx viewData, ViewModelBase parent)
            : base(viewData, parent, parent.ViewLocator.CreateChild(SoftpanelResources.XScale, Keysight.XFramework.Common.LocatorTokenFlags.None), parent.ServiceContext)
        {
            // Initialize runs before the values are added by name from the view data.
            this.Initialize();
            ValueUtils.AddValuesByName(this, viewData);
        }

        // Control Visibility
        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            bool showXScale = false;
            bool isFreqErrorMetrics = false;
            string xScaleRefKey = string.Empty;
            string xScaleDivKey = string.Empty;
            string xScaleRefPosKey = string.Empty;
            string xScaleAutoKey = string.Empty;
            // An empty selection leaves both flags false, so every control below is hidden.
            if (e.Selection != Locator.Empty)
            {
                // Each known result maps to keys with its own suffix; e.g. "PhaseError" gives
                // XScaleRefPhase, XScaleDivPhase, XScaleRefPosPhase and XScaleAutoPhase.
                switch (e.Selection.LeafTokenName)
                {
                    case "MagError":
                        xScaleRefKey = "XScaleRefMag";
                        xScaleDivKey = "XScaleDivMag";
                        xScaleRefPosKey = "XScaleRefPosMag";
                        xScaleAutoKey = "XScaleAutoMag";
                        showXScale = true;
                        break;

                    case "PhaseError":
                        xScaleRefKey = "XScaleRefPhase";
                        xScaleDivKey = "XScaleDivPhase";
                        xScaleRefPosKey = "XScaleRefPosPhase";
                        xScaleAutoKey = "XScaleAutoPhase";
                        showXScale = true;
                        break;

                    case "Evm":
                        xScaleRefKey = "XScaleRefEvm";
                        xScaleDivKey = "XScaleDivEvm";
                        xScaleRefPosKey = "XScaleRefPosEvm";
                        xScaleAutoKey = "XScaleAutoEvm";
                        showXScale = true;
                        break;

                    // Any other result hides the X-scale controls.
                    default:
                        xScaleRefKey = string.Empty;
                        xScaleDivKey = string.Empty;
                        xScaleRefPosKey = string.Empty;
                        xScaleAutoKey = string.Empty;
                        showXScale = false;
                        break;
                }

                IViewModel viewModel = NavigationService.GetViewModel(e.Selection);
                // Both conditions must hold: the selected view model is a proxy, and the value it
                // holds derives from CdpBarGraphViewModelBase.
                isFreqErrorMetrics = viewModel is ProxyResultViewModel && ((ProxyResultViewModel)viewModel).ViewModelValue.Value is CdpBarGraphViewModelBase;
            }

            // Visibility is set on every selection change, so controls hide again when the
            // selection moves to a result that does not use them.
            ViewModelUtils.ToggleVMVisibility(showXScale, Values, "XScaleRef");
            ViewModelUtils.ToggleVMVisibility(showXScale, Values, "XScalePerDiv");
            ViewModelUtils.ToggleVMVisibility(showXScale, Values, "XScaleRefPos");
            ViewModelUtils.ToggleVMVisibility(showXScale, Values, "XScaleAuto");

            ViewModelUtils.ToggleVMVisibility(isFreqErrorMetrics, Values, "StartCodeNumber");
            ViewModelUtils.ToggleVMVisibility(isFreqErrorMetrics, Values, "StopCodeNumber");
            ViewModelUtils.ToggleVMVisibility(isFreqErrorMetrics, Values, "Expand");   // For Freq Error Metrics

            // Controls are only bound to the chosen keys when they are shown; a hidden control
            // keeps whatever binding this method last gave it.
            if (showXScale)
            {
                ViewModelUtils.SetParameter(Values, "XScaleRef", Data, xScaleRefKey);
                ViewModelUtils.SetParameter(Values, "XScalePerDiv", Data, xScaleDivKey);
                ViewModelUtils.SetParameter(Values, "XScaleRefPos", Data, xScaleRefPosKey);
                ViewModelUtils.SetParameter(Values, "XScaleAuto", Data, xScaleAutoKey);
            }
        }
    }
}
