/*
 * Builds the Trace hardkey panel with one Settings child. That child holds on/off toggles for the
 * measured, reference and error traces, plus a Trace Display label. The toggles and
 * IsTraceDisplayVisible are shown only when the selected result is a pulse trace whose
 * WindowResultSelection entry has more than one trace. They are recomputed when the selected
 * result changes and when WindowResultSelection itself changes.
 */
using Agilent.SA.Measurements.Pulse;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using SoftpanelResources = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pulse
{
    internal sealed class PulseTraceHardkeyPanelViewModel : HardkeyPanelViewModelEx
    {
        public PulseTraceHardkeyPanelViewModel(IViewDataEx viewData, ViewModelBase parent)
            : base(viewData, parent, parent.ViewLocator.CreateChild("Trace"), parent.ServiceContext)
        {
            Initialize();

            Name.GetFunction = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Trace();

            AddChild(
                new PulseTraceSettingsPanelViewModel(viewData, this),
                true,
                false);
        }
    }

    [View(typeof(PulseTraceSettingsPanelView))]
    internal sealed class PulseTraceSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        public bool IsTraceDisplayVisible { get; private set; }

        public PulseTraceSettingsPanelViewModel(IViewDataEx viewData, ViewModelBase parent) :
            base(viewData, parent, parent.ViewLocator.CreateChild("Settings"), parent.ServiceContext)
        {
            Initialize();

            AddValue("MeasuredTraceEnabled", new BooleanParamValue(Data.SafeGet<IBooleanParameterArray>("MeasuredTraceEnabled"))
                                   {
                                       InitLabelType = BoolLabelType.Replace,
                                       TrueLabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MeasurementTrace(),
                                   });

            AddValue("ReferenceTraceEnabled", new BooleanParamValue(Data.SafeGet<IBooleanParameterArray>("ReferenceTraceEnabled"))
            {
                InitLabelType = BoolLabelType.Replace,
                TrueLabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.ReferenceTrace()
            });

            AddValue("ErrorTraceEnabled", new BooleanParamValue(Data.SafeGet<IBooleanParameterArray>("ErrorTraceEnabled"))
            {
                InitLabelType = BoolLabelType.Replace,
                TrueLabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.ErrorTrace()
            });

            var traceDisplayLabel = new LocalLabel("TraceDisplayLabel") { LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.TraceDisplay() };

            AddValue(traceDisplayLabel);

            // Watches WindowResultSelection so that changing a window's result type re-evaluates
            // the toggles for the currently selected result.
            AddValue(new DependencyValue(Data, "ResultDependency", false, Data["WindowResultSelection"]) { ChangedAction = () => UpdateTraceToggles(NavigationService.SelectedResult) });

            Name.GetFunction = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Settings;
        }

        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            UpdateTraceToggles(NavigationService.GetViewModel(e.Selection));
        }

        /// <summary>
        /// ActiveIndex is written only when the value is shown. A hidden toggle keeps its previous
        /// index, so the -1 used for non-trace results is never written.
        /// </summary>
        private void UpdateParamValue(string key, int arrayIndex, bool isVisible)
        {
            ParamValue paramValue = (ParamValue)Values[key];
            paramValue.IsVisible = isVisible;
            if (isVisible)
            {
                paramValue.ActiveIndex = arrayIndex;
            }
        }

        /// <summary>
        /// A selection that is not a PulseTraceViewModel gets index -1. It is then treated as
        /// having a single trace without reading the parameter array, and all three toggles are
        /// hidden.
        /// </summary>
        private void UpdateTraceToggles(IViewModel selectedResult)
        {
            bool isVisible = (selectedResult is PulseTraceViewModel);
            int resultIndex = isVisible ? ((PulseTraceViewModel)selectedResult).ResultIndex : -1;
            bool hasMultipleTraces = (resultIndex >= 0) ? this.HasMultipleTraces(resultIndex) : false;
            UpdateParamValue("MeasuredTraceEnabled", resultIndex, hasMultipleTraces);
            UpdateParamValue("ReferenceTraceEnabled", resultIndex, hasMultipleTraces);
            UpdateParamValue("ErrorTraceEnabled", resultIndex, hasMultipleTraces);
            // The setter is private and the auto-property raises no notification, so the change is
            // announced explicitly for the view's binding.
            this.IsTraceDisplayVisible = hasMultipleTraces;
            this.NotifyOfPropertyChange(() => this.IsTraceDisplayVisible);
        }

        /// <summary>
        /// Only these four result types count as having several traces. Every other result type
        /// hides the toggles.
        /// </summary>
        private bool HasMultipleTraces(int resultIndex)
        {
            var resultData = (ResultData)Data.SafeGet<IParameterArray>("WindowResultSelection")[resultIndex].Value;
            switch (resultData)
            {
                case ResultData.PulseVsSample:
                case ResultData.PulseBuilderVsSample:
                case ResultData.ChirpVsFrequency:
                case ResultData.ChirpVsSample:
                    return true;
                default:
                    return false;
            }
        }
    }
}
