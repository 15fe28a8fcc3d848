using System.Collections.Generic;
using System.Windows;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.FrameworkCore;
using Agilent.SA.FrameworkPresentation.Common;
using Agilent.SA.FrameworkPresentation.Defines;
using Agilent.SA.FrameworkPresentation.Host;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Interfaces;
using Agilent.SA.Measurements.LTE;
using Agilent.SA.Measurements.MonitorSpectrum;
using Agilent.SA.Measurements.MonitorSpectrum.ExtGain;
using Agilent.SA.Messages;
using Agilent.SA.MeasCore.Common;
using Agilent.SA.MeasUI.ViewModels;
using Agilent.SA.Platform;
using Agilent.SA.Hooks;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.PresentationInterfaces;
using Agilent.SA.PresentationInterfaces.Defines;
using Agilent.SA.PresentationInterfaces.Messages;
using Agilent.SA.PresentationInterfaces.Navigation;
using Agilent.SA.PresentationInterfaces.Services;
using Agilent.SA.Resources;
using Agilent.SA.Resources.Utils;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Agilent.SA.Utils.Extensions;
using Agilent.SA.XPresentation;
using Agilent.SA.XPresentation.PanelFactory;
using Agilent.SA.XPresentation.SoftPanel;
using Agilent.SA.XPresentation.UnitTermination;
using Xsa.Presentation.Annotation;
using Xsa.Presentation.Constants;
using Xsa.Presentation.Graticule;
using Xsa.Presentation.MeasResults;
using Xsa.Presentation.MeasResults.Interfaces;
using Xsa.Presentation.SoftPanel;
using Agilent.SA.Instrument.Gpsa;
using Split = Xsa.Presentation.MeasResults.Split;

namespace Xsa.Presentation.MonitorSpectrum
{
    /// <summary>
    /// LTE variant. It adds a Carrier Info split view and measurement display settings.
    /// </summary>
    public class LteMonViewModel : MonitorSpectrumViewModel
    {
        public LteMonViewModel(IMeasurementEx meas, Keysight.XFramework.Presentation.IViewModel parent, Keysight.XFramework.Common.Locator locator,
            Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(LteMonViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// The order is ViewData first, then the base setup, then recall once every view exists.
        /// </summary>
        protected void Initialize()
        {
            var viewData = new ValuesInfo();
            viewData.MiscItems.Add("UsingExtGainBtsMs", true);
            ViewData = new LteMonitorSpectrumViewData(Measurement, viewData, ServiceContext).GetInitialized();
            base.Initialize();
            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            base.AddChild(new LteMonMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this,
                ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }

        /// <summary>
        /// This replaces the base result views entirely, so nothing from base.AddResultsViews runs,
        /// including its ResultNumber assignments.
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

            // The trace and carrier info share this view, with the trace taking 65% and carrier
            // info 35%.
            var carrierInfoView = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("Carrier Info"), ServiceContext);
            carrierInfoView.SetSize(.65, .35);
            carrierInfoView.SetName("Carrier Info");
            carrierInfoView.SetResults(new List<ResultViewModelEx> { traceModel, carrierInfoModel });
            AddResultView(carrierInfoView);


            // As in the base, the gate view is only created when zero span is available.
            if (IoUtils.ZeroSpanAvailable())
            {
                var gateViewResult = new MonGateViewViewModel(ViewData, gateViewInfo, this, ViewLocator.CreateChild("GateView"), ServiceContext);
                AddChild(gateViewResult);
                AddGateView(gateViewResult, traceModel, "Gate");

            }
        }

        /// <summary>
        /// Runs before the default display key map is added. The MeasDisplayVM view model is built
        /// from this same info, so the keys have to be in place first.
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
            // The locator name is MON MeasBar, not MeasBar as in the base.
            AddChild(new LteMonMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MON MeasBar"
                , Keysight.XFramework.Common.LocatorTokenFlags.InstanceToken), ServiceContext));
        }
    }
}
