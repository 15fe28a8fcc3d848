/*
 * Builds the strip chart measurement's view model tree: view data, hardkey panels, measurement
 * bar, results and screen layouts, block diagram and sweep panel. It also overrides save and
 * recall. The constructor calls Initialize only for the exact type. Initialize creates ViewData
 * before anything else, because every child panel binds to a section of it. AddResults creates
 * four result view models. It then groups them into two layouts, "Normal" and "Expand Meter",
 * which share the spectrum and signal list results and differ only in the meters result.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Dsp;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.GpsaEngine;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.StripChart;
using Keysight.SA.Data;
using Xsa.Presentation.Measurement;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Controls;
namespace Xsa.Presentation.Emi.StripChart
{
    public class StripChartViewModel : MeasurementViewModelBaseEx
    {
        public StripChartViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            if (GetType() == typeof(StripChartViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // ViewData must be set first; each Add method below reads a section of it.
            ViewData =
                (new StripChartViewData(Measurement, new ValuesInfo(), ServiceContext)).GetInitialized();
            // A fresh ValuesInfo that the trace panel fills with its own key map and misc items.
            var viewParam = new ValuesInfo();
            AddHardkeyPanels(viewParam);
            AddMeasBar();
            AddResults();
            AddBlockDiagram();
            AddSweepHardkeyPanel();
        }

        // the function to add hard key panels.
        private void AddHardkeyPanels(ValuesInfo info)
        {
            //the function will be invoked only once in Initialize, so no need to
            //remove the children at the beginning of function. adding remove statement will
            //lead to redo the adding for many times, which would not be expected.
            AddChild(new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude"),
                ServiceContext));
            AddChild(new BwHardkeyPanelViewModel(ViewData.BandWidth, this, ViewLocator.CreateChild("Bandwidth"),
                ServiceContext));
            AddDisplayHardkeyPanel();
            AddChild(new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"),
                ServiceContext));
            AddChild(new SchMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"),
                ServiceContext));
            AddChild(new TriggerHardkeyPanelViewModel(ViewData.Trigger, this, ViewLocator.CreateChild("Trigger"),
                ServiceContext));
            AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput"),
                ServiceContext));
            AddMarkerHardkeyPanel();
            // The trace count from StripChartMeasurement serves as both the number of traces and
            // the number of detectors.
            AddTraceDetectorHardkeyPanel(info, StripChartMeasurement.TRACE_NUM);
        }

        protected void AddTraceDetectorHardkeyPanel(ValuesInfo info, int totalTraceNum)
        {
            // Initialize calls this once with a new ValuesInfo, so these keys go into empty maps.
            info.MiscItems.Add("NumDetectors", StripChartMeasurement.TRACE_NUM);
            info.KeyMap.Add("SelectedTrace", NameStrings.SelectedTrace);
            info.MiscItems.Add("NUM_TRACES", totalTraceNum);
            // Trace index sync is switched on for the trace panel.
            info.MiscItems.Add("TraceIndexSync", true);
            info.KeyMap.Add("ClearTraceAction", NameStrings.ClearTrace);
            info.KeyMap.Add("ClearAllTracesAction", NameStrings.ClearAllTraces);
            var traceHkManager =
                new TraceHardkeyViewDataManager(Measurement, info, ServiceContext);
            // Trace control view data is created for every trace before the panel view model is
            // built on the manager.
            traceHkManager.CreateTraceControlViewData(totalTraceNum); 
            // The manager is stored on ViewData as its trace section, after the panels added
            // before it in AddHardkeyPanels.
            ViewData.Trace = traceHkManager;
            var vm = new TraceDetHardkeyPanelViewModel(traceHkManager, this, ViewLocator.CreateChild("Trace"),
                ServiceContext);
            AddChild(vm);
        }

        // the function to add MeasBar.
        protected void AddMeasBar()
        {
            // The meas bar locator uses the create-when-needed flag.
            AddChild(new SchMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.CreateWhenNeeded),
                ServiceContext));
        }

        private void AddDisplayHardkeyPanel()
        {
            ValuesInfo info = new ValuesInfo();
            // The measurement display view model is placed in info under "MeasDisplayVM", so the
            // display hardkey panel can reach it through the same info.
            var measDisplayVM = new SchMeasDisplayViewModel(Measurement, info, this,
                    ViewLocator.CreateChild("MeasDisplay"), ServiceContext);
            info.ViewModels.Add("MeasDisplayVM", measDisplayVM);
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(info, false, true);            
            AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, info, this,
                ViewLocator.CreateChild("Display"), ServiceContext));
        }

        private void AddSweepHardkeyPanel()
        {
            // The XScale view model is registered in the sweep view data's own ValuesInfo, so the
            // sweep hardkey panel, built on ViewData.Sweep, can reach it.
            ValuesInfo info = ViewData.Sweep.ValuesInfo;
            var xScaleVM = new SweepXScalePanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("XScale"),
                    ServiceContext);
            info.ViewModels.Add("SweepXScaleVM", xScaleVM);
            AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep, this,
                ViewLocator.CreateChild("Sweep"), ServiceContext));
        }
        // the adding procedure of results
        private void AddResults()
        {
            // spectrum result.
            // Creatd SpectrumResult ValuesInfo
            ValuesInfo spectrumInfo = new ValuesInfo();
            // Each entry maps a logical name to a data parameter name, for example
            // ScalePerDivision to "YScalePerDiv".
            spectrumInfo.KeyMap.Add("ReferenceLevel", "ReferenceLevel");
            spectrumInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            spectrumInfo.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            spectrumInfo.KeyMap.Add("YScaleType", "Y Scale Type");
            spectrumInfo.KeyMap.Add("InputZ", "Impedance");
            SchResultViewModel specResultViewModel = new SchResultViewModel(ViewData, spectrumInfo, this, ViewLocator.CreateChild("SpectrumResult"), ServiceContext);
            AddChild(specResultViewModel);
            //EMI Meter result.
            var emiMeterResultVm =
                new EmiMetersViewModel(ViewData, this, ViewLocator.CreateChild("MetersResult"), ServiceContext, true)
                {
                    ResultNumber = 2
                };
            AddChild(emiMeterResultVm);

            //EMI Expand Meter result.
            var emiExpandMetersResultVm =
                new EmiExpandMetersViewModel(ViewData, this, ViewLocator.CreateChild("ExpandMetersResult"),
                    ServiceContext, Data.SafeGet<IBooleanParameter>("DirtyMarker"), true)
                {
                    ResultNumber = 2
                };
            AddChild(emiExpandMetersResultVm);

            // Emi Signale List
            var emiSignalListResult =
                new EmiSignalListViewModel(ViewData, this, ViewLocator.CreateChild("SignalListResult"), ServiceContext)
                {
                    ResultNumber = 3
                };
            AddChild(emiSignalListResult);

            // The normal dual vertical horizontal screen configuration
            var normalScreenConfig = new DualVertHorzResultViewModel(ViewData, this, ViewLocator.CreateChild("Normal"), ServiceContext);
            // The first size pair, 0.65 and 0.35, is the same in both layouts. The second pair is
            // 0.75 and 0.25 here but 0.5 and 0.5 in the expand layout; each pair sums to 1.
            normalScreenConfig.SetSize(0.65, 0.35, 0.75, 0.25);
            // ResultSetName is how the two layouts are told apart, "Normal" here and "Expand
            // Meter" below.
            normalScreenConfig.ResultSetName = "Normal";
            normalScreenConfig.SetResults(new List<ResultViewModelEx>()
            {
                specResultViewModel,
                emiMeterResultVm,
                emiSignalListResult
            });
            AddResultView(normalScreenConfig);

            var expandScreenConfig = new DualVertHorzResultViewModel(ViewData, this,
                ViewLocator.CreateChild("ExpandMeters"), ServiceContext);
            expandScreenConfig.SetSize(0.65, 0.35, 0.5, 0.5);
            expandScreenConfig.ResultSetName = "Expand Meter";

            // The same spectrum and signal list instances appear in both layouts; only the meters
            // result is swapped.
            expandScreenConfig.SetResults(new List<ResultViewModelEx>()
            {
                specResultViewModel,
                emiExpandMetersResultVm,
                emiSignalListResult
            });
            AddResultView(expandScreenConfig);
        }
        // the function to register view models of block diagram.
        private void AddBlockDiagram()
        {
            var vm = new SweptBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram"), ServiceContext,
                true, true, true, true);
            AddChild(vm);
        }

        private void AddMarkerHardkeyPanel()
        {
            SchMarkerPanelFactory factory = new SchMarkerPanelFactory(this);
            // Three traces are offered for marker placement.
            var traceList = new List<object>();
            traceList.Add(MarkerTraceEnum.TraceOne);
            traceList.Add(MarkerTraceEnum.TraceTwo);
            traceList.Add(MarkerTraceEnum.TraceThree);
            // Marker settings and properties use time labels and time unit terminations, so marker
            // X values are shown and parsed as time.
            var subPanels = new[]
            {
                factory.CreateMarkerSettings(
                    null,
                    null,
                    true,
                    SoftpanelResources.Methods.MarkerTime,
                    Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations)),
                factory.CreateMarkerPeakSearch(),
                factory.CreateMarkerProperties(
                    traceList,
                    SoftpanelResources.Methods.MarkerTime,
                    Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations)),
                factory.CreateMarkerFunctionFactory(),
                factory.CreateMarkerToPanelFactory()
            };


            // The hardkey view model collects the sub-panels and uses the delta-time and time
            // labels.
            var hk = factory.CreateMarkerHardkeyViewModel(
                subPanels, SoftpanelResources.Methods.MarkerDeltaTime,
                SoftpanelResources.Methods.MarkerTime);

            hk.SetDefaultMarkerTraceBrushFunc();
            // Add hook
            MarkerUIDependencyUtilities.SetupMarkerDeltaToSpanModifier(
                MarkerDepInfos.MarkerType.MarkerDelta, hk);
            AddChild(hk);
            // The peak search hardkey is built from the marker hardkey view model, so that model
            // must exist first.
            AddChild(factory.CreatePeakSearchHardkey(hk));
        }

        protected override Xsa.Presentation.SaveRecall.SaveViewModel CreateSaveViewModel(string childName)
        {
            // Save and recall use the strip chart's own view models, bound to the whole ViewData.
            return new SchSaveViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext);
        }

        protected override Xsa.Presentation.SaveRecall.RecallViewModel CreateRecallViewModel(string childName)
        {
            return new SchRecallViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext);
        }
    }
}
