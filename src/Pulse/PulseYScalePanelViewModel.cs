/*
 * A settings panel whose Y-scale values follow the selected result. A dependency on
 * WindowResultSelection and selection-change events both call UpdateViewValues. That method points
 * the Y-scale parameters at the selected trace's result index and shows them only for a
 * PulseTraceViewModel. It then refreshes the reference-level and scale-per-division units for the
 * result data at that index.
 */
using System.Linq;
using ResultData = Agilent.SA.Measurements.Pulse.ResultData;

using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pulse
{
    [View(typeof(AmplitudeYScaleView))]
    internal sealed class PulseYScalePanelViewModel : SettingsPanelViewModelEx
    {
        public PulseYScalePanelViewModel(IViewDataEx viewData, ViewModelBase parent)
            : base(viewData, (IViewModel) parent, parent.ViewLocator.CreateChild("YScale"), parent.ServiceContext)
        {
            Initialize();

            this.AddValuesByName(viewData);

            AddValue(new DependencyValue(Data, "ResultDependency", false, Data["WindowResultSelection"])
            {
                ChangedAction = () =>
                {
                    UpdateViewValues(this.NavigationService.SelectedResult);
                }
            });

            Name.GetFunction = SoftpanelResources.Methods.YScale;
        }

        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            UpdateViewValues(this.NavigationService.GetViewModel(e.Selection));
        }

        private void UpdateViewValues(IViewModel selectedResult)
        {
            var resultViewModel = selectedResult as PulseTraceViewModel;
            // Example: if the selection is not a PulseTraceViewModel, isCarrier is false and
            // activeIndex is 0. The parameters are hidden, but the units are still refreshed from
            // entry 0.
            bool isCarrier = resultViewModel != null;
            var activeIndex = isCarrier ? resultViewModel.ResultIndex : 0;

            foreach (var paramValue in GetYScaleParamValues())
            {
                paramValue.ActiveIndex = activeIndex;
                paramValue.MarkIsVisible(isCarrier);
            }

            var resultData = (ResultData)Data.SafeGet<Keysight.SA.Data.IParameterArray>("WindowResultSelection")[activeIndex].Value;

            PulseViewData.UpdateAbsoluteYUnit(Values["ReferenceLevel"], resultData, Data);

            PulseViewData.UpdateRelativeYUnit(Values["ScalePerDivision"], resultData, Data);

            ((ParamValue) Values["YAxisUnit"]).MarkIsVisible(isCarrier && resultData == ResultData.Pulse);
        }

        private System.Collections.Generic.IEnumerable<ParamValue> GetYScaleParamValues()
        {
            // Only these four keys follow the active index; YAxisUnit is handled separately.
            return new[] { "ReferenceLevel", "ScalePerDivision", "YRefPosition", "YAutoScaling" }.Select(key => (ParamValue)Values[key]);
        }
    }
}
