using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;

namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    /// <summary>
    /// View model for the disturbance analyzer screen: builds its view data, hardkey panels, meas
    /// bar and results from the DAN pieces, and its save and recall panels.
    /// </summary>
    public class DisturbanceAnalyzerViewModel : MeasurementViewModelBaseEx
    {
        public DisturbanceAnalyzerViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            if (GetType() == typeof(DisturbanceAnalyzerViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // ViewData has to exist before any panel is added, because every panel reads its own
            // section of it.
            ViewData = new DisturbanceAnalzyerViewData(Measurement, new ValuesInfo(), ServiceContext).GetInitialized();
            AddHardkeyPanels();
            AddChild(new DanMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.CreateWhenNeeded), ServiceContext));
            AddResults();
        }

        private void AddHardkeyPanels()
        {
            AddChild(new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude"), ServiceContext));
            AddDisplayHardkeyPanel();
            AddChild(new DanMeasSetupViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext));
            AddChild(new TriggerHardkeyPanelViewModel(ViewData.Trigger, this, ViewLocator.CreateChild("Trigger"), ServiceContext));
            AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput"), ServiceContext));
            AddSweepHardkeyPanel();
        }

        private void AddDisplayHardkeyPanel()
        {
            var info = new ValuesInfo();
            var measDisplayVM = new DanMeasDisplayViewModel(Measurement, info, this, ViewLocator.CreateChild("MeasDisplay"), ServiceContext);
            // The display panel finds the measurement display view model in info, so it is
            // registered before the panel is constructed.
            info.ViewModels.Add("MeasDisplayVM", measDisplayVM);
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(info, false, true);
            AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, info, this, ViewLocator.CreateChild("Display"), ServiceContext));
        }

        private void AddSweepHardkeyPanel()
        {
            // The X scale view model goes into the Sweep view data's own ValuesInfo before the
            // sweep panel that reads it is created.
            var xScaleVM = new SweepXScalePanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("XScale"), ServiceContext);
            ViewData.Sweep.ValuesInfo.ViewModels.Add("SweepXScaleVM", xScaleVM);
            AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"), ServiceContext));
        }

        private void AddResults()
        {
            // The trace result names each annotation slot it fills; the values carry the slot
            // names.
            var traceInfo = new ValuesInfo();
            foreach (var slot in new[] { "XLeftRow1Value", "XLeftRow2Value", "XCenterRow1Value", "XCenterPopup1", "XCenterPopup2",
                "XRightRow1Value", "XRightRow2Value", "XRightPopup1", "XRightPopup2" })
            {
                traceInfo.KeyMap.Add(slot, slot);
            }
            // Its Y axis stands on the reference level and scale per division the amplitude panel maps.
            traceInfo.KeyMap.Add("ReferenceLevel", "ReferenceLevel");
            traceInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            var traceResult = new DanResultViewModel(ViewData, traceInfo, this, ViewLocator.CreateChild("TraceResult"), ServiceContext);
            AddChild(traceResult);
            var metricsResult = new DanMetricsViewModel(ViewData, this, ViewLocator.CreateChild("MetricsResult"), ServiceContext);
            AddChild(metricsResult);
            var distListResult = new DanDisturbanceListViewModel(ViewData, this, ViewLocator.CreateChild("DisturbanceListResult"), ServiceContext);
            AddChild(distListResult);
            var measResult = new DanMeasResultViewModel(new DanMeasResultViewData(Measurement, new ValuesInfo(), ServiceContext),
                this, ViewLocator.CreateChild("MeasResult"), ServiceContext);
            AddChild(measResult);

            var normalView = new DualVertHorzResultViewModel(ViewData, this, ViewLocator.CreateChild("Normal"), ServiceContext);
            normalView.ResultSetName = "Normal";
            normalView.SetSize(0.65, 0.35, 0.75, 0.25);
            normalView.SetResults(new List<ResultViewModelEx> { traceResult, metricsResult, distListResult });
            AddResultView(normalView);

            var measResultView = new ResultSetViewModelEx(ViewData, this, ViewLocator.CreateChild("MeasResultView"), ServiceContext);
            measResultView.ResultSetName = "Meas Result";
            measResultView.SetLayoutFromText("[L]");
            measResultView.SetResults(new List<ResultViewModelEx> { measResult });
            AddResultView(measResultView);
        }

        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            return new DanSaveViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext);
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new DanRecallViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext);
        }
    }
}
