/*
 * X-scale settings panel that changes which entries it shows to match the selected result.
 * Initialize registers the named values from the view data and sets the panel title.
 * OnSelectedResultChanged resolves the selection to a view model. It shows the four X-scale
 * settings only for the listed demod error view models and relabels them with that window's
 * suffix. It shows the code number range and Expand only when the selection is a proxy wrapping a
 * CDP bar graph.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.CodeDomainWcdma;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Generic;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Cdp
{
    [View(typeof(SweepXScalePanelView))]
    internal class CdpSweepXScalePanelViewModel : SettingsPanelViewModelEx
    {
        public CdpSweepXScalePanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
            ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(CdpSweepXScalePanelViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // Without view data no values are registered by name, so the toggles below have no
            // named entries to find.
            if (ViewData != null)
                ValueUtils.AddValuesByName(this, ViewData);

            Name.GetFunction = SoftpanelResources.Methods.XScale;
        }

        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            var viewModel = NavigationService.GetViewModel(e.Selection);
            // A selection with no view model leaves visibility and labels as they were.
            if (viewModel == null) return;

            var demodErrorTypeViewModel = new List<Type>
            {
                typeof (CdpMagnitudeErrorViewModel),
                typeof (CdpPhaseErrorViewModel),
                typeof (CdpEvmViewModel),
                typeof (CdpSymbolPowerViewModel)
            };


            // The match is on exact type, so a subclass of one of the listed view models does not
            // count as a demod error window.
            var isViewModelTypeDemodError = demodErrorTypeViewModel.Contains(viewModel.GetType());

            if (isViewModelTypeDemodError)
            {
                // Labels are changed before the visibility toggles. For example, XScaleRef is
                // shown as its resource name followed by the selected window's suffix.
                SetParameter(((ICdpWindow)viewModel).WindowNameSuffix);
            }

            ViewModelUtils.ToggleVMVisibility(isViewModelTypeDemodError, Values, "XScaleRef");
            ViewModelUtils.ToggleVMVisibility(isViewModelTypeDemodError, Values, "XScalePerDiv");
            ViewModelUtils.ToggleVMVisibility(isViewModelTypeDemodError, Values, "XScaleRefPos");
            ViewModelUtils.ToggleVMVisibility(isViewModelTypeDemodError, Values, "XScaleAuto");

            // Bar graphs are reached through a proxy result, so the test looks at the proxy's
            // wrapped value. Any subclass of CdpBarGraphViewModelBase passes.
            var isViewModelBarGraph = viewModel is ProxyResultViewModel &&
                       ((ProxyResultViewModel)viewModel).ViewModelValue.Value is CdpBarGraphViewModelBase;

            ViewModelUtils.ToggleVMVisibility(isViewModelBarGraph, Values, "StartCodeNumber");
            ViewModelUtils.ToggleVMVisibility(isViewModelBarGraph, Values, "StopCodeNumber");
            ViewModelUtils.ToggleVMVisibility(isViewModelBarGraph, Values, "Expand");
        }

        /// <summary>
        /// Rebinds the four X-scale values to Data, each with a display name made from its fixed
        /// resource string plus the suffix.
        /// </summary>
        private void SetParameter(string suffix)
        {
            ViewModelUtils.SetParameter(Values, "XScaleRef", Data, DisplayNameStrings.XScaleRef + suffix);
            ViewModelUtils.SetParameter(Values, "XScalePerDiv", Data, DisplayNameStrings.XScaleDiv + suffix);
            ViewModelUtils.SetParameter(Values, "XScaleRefPos", Data, DisplayNameStrings.XScaleRefPos + suffix);
            ViewModelUtils.SetParameter(Values, "XScaleAuto", Data, DisplayNameStrings.XScaleAuto + suffix);
        }
    }
}
