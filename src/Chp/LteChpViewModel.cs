/*
 * Builds the LTE channel power view. It sets LTE view data first, runs the base layout with LTE
 * trace and metrics results, then adds a carrier-info result and pairs it with the trace in a
 * second side-by-side layout. The center-frequency key is remapped to McChpCenterFrequency with
 * its own label and is hidden on the trace view, and saved view state is recalled last.
 */
namespace Xsa.Presentation.Chp
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Xsa.Presentation;

    public class LteChpViewModel : ChpViewModel
    {
        public LteChpViewModel(
            IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(LteChpViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            var info = new ValuesInfo();
            info.MiscItems.Add("UsingExtGainBtsMs", true);
            ViewData = new LteChpViewData(Measurement, info, ServiceContext).GetInitialized();
            // Everything above must be in place first, because base.Initialize builds every result
            // and panel from ViewData and calls the overrides below.
            base.Initialize();

            var carrierInfoVm = new ChpCarrierInfoViewModel(
                ViewData, this, ViewLocator.CreateChild("CarrierInfo", LocatorTokenFlags.None), ServiceContext);
            AddChild(carrierInfoVm);

            // Looks up the trace view created during base.Initialize under this view's own
            // locator; this depends on GetTraceView creating an LteChpTraceViewModel there, otherwise
            // the cast yields null.
            var graphLocator = ViewLocator.CreateChild("Graph", LocatorTokenFlags.None);
            var traceVm = NavigationService.GetViewModel(graphLocator) as LteChpTraceViewModel;
            var centerFreq = traceVm.Values.SafeGetValue<NumericParamValue>("ViewCenterFreq");
            // The center-frequency parameter keeps its mapping but is hidden on the trace view.
            centerFreq.IsVisible = false;
            var dhorVm = new DualHorizontalResultViewModel(
                ViewData, this, ViewLocator.CreateChild("Carrier Info", LocatorTokenFlags.None), ServiceContext);
            // Trace and carrier info split this layout evenly, and the same trace view model is
            // also part of the base "Normal" layout.
            dhorVm.SetSize(0.5, 0.5);
            dhorVm.SetName("Carrier Info");
            dhorVm.SetResults(new System.Collections.Generic.List<ResultViewModelEx> { traceVm, carrierInfoVm });
            AddResultView(dhorVm);
            
            // This is called only after every result view, including "Carrier Info", has been
            // registered.
            RecallUserViewState();
        }

        protected override ChpMetricsViewModel GetMetricsResult()
        {
            return new LteChpMetricsViewModel(ViewData, this, ViewLocator.CreateChild("MetricsResult", LocatorTokenFlags.None), ServiceContext);
        }

        protected override ChpTraceViewModel GetTraceView(ValuesInfo info)
        {
            return new LteChpTraceViewModel(ViewData, info, this, ViewLocator.CreateChild("Graph", LocatorTokenFlags.None), ServiceContext);
        }

        protected override void AddExtraDisplayKeyMaps(ValuesInfo info)
        {
            // Runs inside the base display setup, before the display view models are built from
            // info.
            info.KeyMap.Add("CarrierFreqType", "CarrierFreqType");
        }

        protected override ValuesInfo ConfigValuesInfo()
        {
            var info = base.ConfigValuesInfo();
            // The base entry is removed before the new one is added, so ViewCenterFreq ends up
            // mapped only to McChpCenterFrequency.
            info.KeyMap.Remove("ViewCenterFreq");
            info.KeyMap.Add("ViewCenterFreq", "McChpCenterFrequency");
            info.LabelFuncs.Add("ViewCenterFreq", SoftpanelResources.Methods.CarrierRefFreq);
            return info;
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            AddChild(new LteChpMeasSetupHkPanelViewModel(
                    ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup", LocatorTokenFlags.None), ServiceContext));
        }
    }
}
