/*
 * Panel for the X-scale settings, with its values added by name from the view data. The four
 * X-scale parameters are pointed at the selected pulse trace's result index and shown only for
 * such a result. Their X units are then updated from that index's result type. The update runs
 * both on a selection change and on a WindowResultSelection change.
 */
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Measurements.Pulse;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pulse
{
    [View(typeof(SweepXScalePanelView))]
    internal sealed class PulseXScalePanelViewModel : SettingsPanelViewModelEx
    {
        public PulseXScalePanelViewModel(IViewDataEx viewData, ViewModelBase parent) :
            base(viewData, parent, parent.ViewLocator.CreateChild("XScale"), parent.ServiceContext)
        {
            Initialize();
            ValueUtils.AddValuesByName(this, viewData);
            AddValue(new DependencyValue(Data, "ResultDependency", false, Data["WindowResultSelection"]) { ChangedAction = () => UpdateViewValues(NavigationService.SelectedResult) });
            Name.GetFunction = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.XScale();
        }

        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            UpdateViewValues(NavigationService.GetViewModel(e.Selection));
        }

        private void UpdateViewValues(IViewModel selectedResult)
        {
            bool isVisible = (selectedResult is PulseTraceViewModel);
            // Unlike the trace panel, a non-trace selection falls back to index 0 rather than -1.
            // ActiveIndex is still set to 0, and the unit update below reads entry 0 of
            // WindowResultSelection.
            int resultIndex = isVisible ? ((PulseTraceViewModel)selectedResult).ResultIndex : 0;
            foreach (ParamValue paramValue in this.GetXScaleParamValues())
            {
                paramValue.ActiveIndex = resultIndex;
                paramValue.IsVisible = isVisible;
            }

            var resultData = (ResultData)Data.SafeGet<IParameterArray>("WindowResultSelection")[resultIndex].Value;
            // The reference value gets an absolute X unit and the per-division value a relative
            // one, both chosen by PulseViewData from the result type.
            PulseViewData.UpdateAbsoluteXUnit(Values["XScaleRef"], resultData, Data);
            PulseViewData.UpdateRelativeXUnit(Values["XScalePerDiv"], resultData, Data);
        }

        /// <summary>
        /// Each key is looked up in Values and cast to ParamValue, so each must have been added as
        /// a ParamValue by AddValuesByName.
        /// </summary>
        private IEnumerable<ParamValue> GetXScaleParamValues()
        {
            return new string[]
            {
                "XScaleRef",
                "XScalePerDiv",
                "XScaleRefPos",
                "XScaleAuto"
            }.Select(key => (ParamValue)Values[key]);
        }
    }
}
