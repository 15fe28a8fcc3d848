/*
 * Builds the LTE version of the monitor spectrum screen: LTE view data with UsingExtGainBtsMs set
 * to true, the shared base build, then a recall of saved user view state. It replaces the base
 * result views with one LTE trace graph. That graph is shown alone in the Normal view and beside a
 * carrier information table in the Carrier Info view. It also adds carrier and sub-block keys and
 * a measurement display settings view model to the display panel's info. Finally it swaps in LTE
 * measurement setup and measurement bar panels.
 */
using System.Collections.Generic;
using System.Windows;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.MonitorSpectrum;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.MonitorSpectrum
{
    public class LteMonViewModel : MonitorSpectrumViewModel
    {
        public LteMonViewModel(IMeasurementEx meas, Keysight.XFramework.Presentation.IViewModel parent, Keysight.XFramework.Common.Locator locator,
            Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // The base constructor's own guard skips for this type, so the full build happens here
            // exactly once.
            if (GetType() == typeof(LteMonViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            var viewData = new ValuesInfo();
            viewData.MiscItems.Add("UsingExtGainBtsMs", true);
            ViewData = new LteMonitorSpectrumViewData(Measurement, viewData, ServiceContext).GetInitialized();
            base.Initialize();
            // Recalling after base.Initialize means all panels and result views already exist when
            // the saved state is applied.
            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            base.AddChild(new LteMonMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this,
                ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }

        /// <summary>
        /// Replaces the base version entirely, so CreateTraceResultViewModel and its result number
        /// 1 are not used. One LTE trace model is shared by both layouts and by the gate view.
        /// </summary>
        protected override void AddResultsViews(ValuesInfo info, ValuesInfo gateViewInfo)
        {

            var traceModel = new LteMonTraceResultViewModel(ViewData, info, this, ViewLocator.CreateChild("Graph"), ServiceContext);
            AddChild(traceModel);

            var normalView = new SingleResultMetricsViewModel(ViewData, this, ViewLocator.CreateChild("Normal"), ServiceContext);
            normalView.SetName("Normal");
            normalView.SetResults(new List<ResultViewModelEx> { traceModel });
            AddResultView(normalView);

            var carrierInfoModel = new MonCarrierInfoViewModel(ViewData, this, ViewLocator.CreateChild("CarrierInfo"), ServiceContext);
            AddChild(carrierInfoModel);

            var carrierInfoView = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("Carrier Info"), ServiceContext);
            // The sizes .65 and .35 sum to 1 and divide the view between the two results passed to
            // SetResults.
            carrierInfoView.SetSize(.65, .35);
            carrierInfoView.SetName("Carrier Info");
            carrierInfoView.SetResults(new List<ResultViewModelEx> { traceModel, carrierInfoModel });
            AddResultView(carrierInfoView);


            // The gate view is added only when zero span is available. Unlike the base version, it
            // gets no result number here.
            if (IoUtils.ZeroSpanAvailable())
            {
                var gateViewResult = new MonGateViewViewModel(ViewData, gateViewInfo, this, ViewLocator.CreateChild("GateView"), ServiceContext);
                AddChild(gateViewResult);
                AddGateView(gateViewResult, traceModel, "Gate");

            }
        }

        /// <summary>
        /// The base AddDisplayHardkeyPanel calls this before adding its default key map. The
        /// MeasDisplayVM entry passes the measurement display settings panel to the display hardkey
        /// panel through the same info.
        /// </summary>
        protected override void AddDisplaySpecificValuesInfo(ValuesInfo info)
        {
            info.KeyMap.Add("McMonitorSpecCarrierAttribute", "McMonitorSpecCarrierAttribute");
            info.KeyMap.Add("McMonitorSpecSubBlockAttribute", "McMonitorSpecSubBlockAttribute");
            info.KeyMap.Add("CarrierFreqType", "CarrierFreqType");
            SettingsPanelViewModelEx measDisplayViewModel = new MonMeasDisplayViewModel(Measurement, info, this,
                ViewLocator.CreateChild(SoftpanelResources.MeasDisplay), ServiceContext);
            info.ViewModels.Add("MeasDisplayVM", measDisplayViewModel);
        }

        // ****************************************************************************
        protected override void AddAnnotationPanel()
        {
            AddChild(new LteMonMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MON MeasBar"
                , Keysight.XFramework.Common.LocatorTokenFlags.InstanceToken), ServiceContext));
        }
    }
}
