/*
 * Builds the view-model tree for an IF monitor spectrum measurement: construction creates one
 * shared view-data object from the measurement, then attaches hardkey panels, a measurement bar,
 * result panes, several result-view layouts and a block diagram as children. Every child gets that
 * ViewData or one of its sections, the ServiceContext, and a locator derived from this one under
 * its own child name, so the children share state through ViewData rather than through each other.
 * ViewData must exist before any Add step runs, and the trace panel step stores its manager back
 * into ViewData.Trace. Save and recall are routed to IfMon-specific view models bound to the same
 * ViewData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.IFMonitorSpectrum;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using Xsa.Presentation.Utils;
using Agilent.SA.GPSA;
using Agilent.SA.Measurements;

namespace Xsa.Presentation.Emi.IfMonitorSpectrum
{
    public class IfMonitorSpectrumViewModel : MeasurementViewModelBaseEx
    {
        public IfMonitorSpectrumViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // Only the exact class runs Initialize from this constructor; when a subclass is being
            // constructed this check fails and Initialize is not called here.
            if (GetType() == typeof(IfMonitorSpectrumViewModel))
            {
                Initialize();
            }
        }

        #region SubVM
        protected void Initialize()
        {
            // The base setup runs first; ViewData is then created before any Add step, because
            // each of them reads ViewData or one of its sections.
            base.Initialize();

            // The view data starts from an empty ValuesInfo, unlike the panels below that each
            // build their own key map.
            ViewData = new IfMonitorSpectrumViewData(Measurement, new ValuesInfo(), ServiceContext).GetInitialized();

            AddHardkeyPanels();


            AddMeasBar();

            AddResults();

            AddBlockDiagram();
        }

        private void AddHardkeyPanels()
        {
            AddChild(new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"), ServiceContext), true);
            AddChild(new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude"), ServiceContext), true);
            AddChild(new BwHardkeyPanelViewModel(ViewData.BandWidth, this, ViewLocator.CreateChild("Bandwidth"), ServiceContext), true);
            // Unlike the neighbouring panels, input/output receives the whole ViewData rather than
            // a single section of it.
            AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput"), ServiceContext), true);
        
            AddChild(new IfMonMeasSetupViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext), true);

            AddDisplayHardkeyPanel();
            AddMarkerHardkeyPanel();
            AddChild(new TriggerHardkeyPanelViewModel(ViewData.Trigger, this, ViewLocator.CreateChild("Trigger"), ServiceContext), true);
            AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"), ServiceContext), true);
            // Three traces are configured; this count drives the per-trace controls and the
            // WhichTrace label table.
            AddTraceDetectorHardkeyPanel(3);
        }

        /// <summary>
        /// Fills a ValuesInfo with key-to-parameter mappings, enum label tables and misc settings,
        /// builds a TraceHardkeyViewDataManager from it, and adds per-trace controls and copy view
        /// data. It then stores the manager in ViewData.Trace and adds the trace/detector panel
        /// that uses it.
        /// </summary>
        protected void AddTraceDetectorHardkeyPanel(int totalTraceNum)
        {
            // td
            var info = new ValuesInfo();

            // trace det
            info.MiscItems.Add("NumDetectors", 1);

            // det
            info.KeyMap.Add("Detector", "DetectorSamplePreset");
            // Together with NumDetectors = 1, the detector choice offers a single entry, Sample.
            info.EnumTypeDictionary.Add("Detector", new Dictionary<object, LabelProvider>() { { Detector.Sample, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.Sample } } });

            // tview/blank
            info.KeyMap.Add("SelectedTrace", "SelectedTrace");
            info.KeyMap.Add("TraceViewBlank", "TraceViewBlank");
            info.EnumTypes.Add("TraceViewBlank", typeof(TraceViewBlank));
            Dictionary<object, LabelProvider> traceViewBlankEnumLabels = TraceDetectorUtils.GetTraceViewBlankEnumLabels();
            info.EnumTypeDictionary.Add("TraceViewBlank", traceViewBlankEnumLabels);

            // trace up
            info.KeyMap.Add("TraceUpdateArray", "Trace Update");
            info.KeyMap.Add("TraceVisibleArray", "Trace Display");

            // trace type
            info.KeyMap.Add("TraceTypeArray", "Trace Type");
            // Display labels for the four trace types; the separate table at the manager call
            // supplies the clear/restart action label for each type.
            Dictionary<object, LabelProvider> traceTypeLabels = new Dictionary<object, LabelProvider>();
            traceTypeLabels.Add(TraceType.ClearWrite, new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.TraceClearAndWrite });
            traceTypeLabels.Add(TraceType.Average, new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.TraceTraceAverage });
            traceTypeLabels.Add(TraceType.MaxHold, new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.TraceMaxHold });
            traceTypeLabels.Add(TraceType.MinHold, new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.TraceMinHold });
            info.EnumTypeDictionary.Add("TraceTypeLabels", traceTypeLabels);

            // touch
            info.KeyMap.Add("TouchSetting", "TouchSetting");

            // other cfg
            info.VisibleState.Add("TraceSettingsTable", true);
            info.MiscItems.Add("NUM_TRACES", totalTraceNum);
            info.MiscItems.Add("TraceIndexSync", true);
            info.KeyMap.Add("ClearAndWrite", "ClearAndWrite");

            // The WhichTrace table and copy keys are added to info only after this point, and are
            // read by CopyExchangeViewDataFactory through the same info object.
            var vdm = new TraceHardkeyViewDataManager(Measurement, info, ServiceContext);


            // Action label per trace type, for example Average maps to the restart-averaging text
            // and ClearWrite to clear-and-write.
            var labelProviders = new Dictionary<object, Func<string>>() { 
                {TraceType.ClearWrite, SoftpanelResources.Methods.ClearAndWrite},
                {TraceType.Average, SoftpanelResources.Methods.RestartAveraging}, 
                {TraceType.MaxHold, SoftpanelResources.Methods.RestartMaxHold}, 
                {TraceType.MinHold, SoftpanelResources.Methods.RestartMinHold} 
            };
            vdm.CreateTraceControlViewData(totalTraceNum, labelProviders);


            Dictionary<object, LabelProvider> whichTrace;
            whichTrace = new Dictionary<object, LabelProvider>();
            // Returns a deferred label function, so the text is formatted on each call; for i = 2
            // it yields TraceFormat() formatted with 2.
            Func<int, Func<string>> labelTraceNames = i => (() => string.Format(SoftpanelResources.Methods.TraceFormat(), i));
            // The integers 1..totalTraceNum are cast to WhichTrace values; with 3 traces this
            // gives the enum values 1, 2 and 3.
            var source = Enumerable.Range(1, totalTraceNum).Cast<WhichTrace>();
            // Each enum value is cast back to int so the label shows its trace number.
            var traces = source.Select(value => new Tuple<WhichTrace, LabelProvider>(value, new LabelProvider() { LabelFunc = labelTraceNames((int)value) }));
            // Take keeps at most totalTraceNum entries; the range already has exactly that many,
            // and its distinct values keep Dictionary.Add from throwing on a duplicate key.
            foreach (var trace in traces.Take(totalTraceNum))
            {
                whichTrace.Add(trace.Item1, trace.Item2);
            }
            info.EnumTypeDictionary.Add("WhichTrace", whichTrace);

            info.KeyMap.Add("FromTrace", "CopyFromTrace");
            info.KeyMap.Add("ToTrace", "CopyToTrace");
            info.KeyMap.Add("TraceCopy", "TraceCopy");
            // Only the copy keys are mapped, and TraceExchange is listed in ExcludeKeys.
            info.ExcludeKeys.Add("TraceExchange");
            AddCopyExchangeViewData(vdm, info);

            // The manager becomes the trace section of the shared view data before the panel that
            // uses it is created.
            ViewData.Trace = vdm;

            var tdvm = new TraceDetHardkeyPanelViewModel(vdm, this, ViewLocator.CreateChild("Trace"), ServiceContext);
            AddChild(tdvm, true);
        }

        /// <summary>
        /// Registers the copy/exchange view data with the manager together with a creator delegate.
        /// The delegate builds a CopyExchangePanelViewModel from its arguments i, p and v when the
        /// manager calls it, and takes the locator from p under the child name "TraceFunction".
        /// </summary>
        private void AddCopyExchangeViewData(TraceHardkeyViewDataManager viewDataManager, ValuesInfo info)
        {
            var viewDataFactory = new CopyExchangeViewDataFactory(Measurement, info, ServiceContext);

            var viewDataAndCreator = new TraceHardkeyViewDataManager.ViewDataAndCreator()
            {
                ViewDataList = viewDataFactory.ViewDataList,
                ViewModelCreator = (i, p, v) => new CopyExchangePanelViewModel(v, i, p, p.ViewLocator.CreateChild("TraceFunction"), ServiceContext, SoftpanelResources.Methods.TraceFunction)
            };

            viewDataManager.AddViewDataAndCreator(viewDataAndCreator);
        }


        protected void AddMeasBar()
        {
            // The measurement bar locator is created with LocatorTokenFlags.Unique, unlike the
            // other children.
            var vm = new IfMonMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.Unique), ServiceContext);
            AddChild(vm, true);
        }

        private void AddResults()
        {
            // The spectrum result's values info is generated from Data; it is the only result here
            // with no ResultNumber set.
            IfMonSpectrumResultViewModel spectrumResultVM = new IfMonSpectrumResultViewModel(ViewData, EmiDisplayUtil.GenerateTraceResultValuesInfo(Data), this, ViewLocator.CreateChild("SpectrumResult"), ServiceContext);
            AddChild(spectrumResultVM, true);
            // Meters and expand meters both use ResultNumber 2, and no layout below contains both
            // of them.
            EmiMetersViewModel metersResultVM = new EmiMetersViewModel(ViewData, this, ViewLocator.CreateChild("MetersResult"), ServiceContext, false)
            { ResultNumber = 2 };
            AddChild(metersResultVM, true);

            // The expand meters view also receives the "DirtyMarker" boolean parameter, fetched
            // from Data with SafeGet.
            EmiExpandMetersViewModel expandMetersResultVM = new EmiExpandMetersViewModel(ViewData, this, ViewLocator.CreateChild("ExpandMetersResult"), ServiceContext, Data.SafeGet<IBooleanParameter>("DirtyMarker"), false)
            { ResultNumber = 2 };
            AddChild(expandMetersResultVM, true);

            EmiSignalListViewModel signalListResultVM = new EmiSignalListViewModel(ViewData, this, ViewLocator.CreateChild("SignalListResult"), ServiceContext)
            { ResultNumber = 3 };
            AddChild(signalListResultVM, true);

            // scan
            var info = new ValuesInfo();
            // The scan result maps its UI keys onto the measurement's frequency, reference level,
            // scale, axis and impedance parameters.
            info.KeyMap.Add("Start Frequency UI", "Start Frequency");
            info.KeyMap.Add("Stop Frequency UI", "Stop Frequency");
            info.KeyMap.Add("ReferenceLevel", NameStrings.ReferenceLevelFS);
            info.KeyMap.Add("ScalePerDivision", NameStrings.ScalePerDivisonFS);
            info.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            info.KeyMap.Add("YScaleType", "Y Scale Type");
            info.KeyMap.Add("InputZ", "Impedance");
            // ReferenceLevelOffset is listed in ExcludeKeys for the scan result.
            info.ExcludeKeys.Add("ReferenceLevelOffset");

            // Fully qualified because this type lives in the FrequencyScan namespace.
            Xsa.Presentation.Emi.FrequencyScan.IfMonSpecScanResultViewModel scanResultVM = new Xsa.Presentation.Emi.FrequencyScan.IfMonSpecScanResultViewModel(ViewData, info, this, ViewLocator.CreateChild("ScanResult"), ServiceContext)
            { ResultNumber = 4 };
            AddChild(scanResultVM, true);

            // add MAM
            MeasureAtMarkerViewModel measureAtMarkerResultVM = new MeasureAtMarkerViewModel(ViewData, this, ViewLocator.CreateChild("MamResult"), ServiceContext)
            {
                ResultNumber = 5
            };
            AddChild(measureAtMarkerResultVM, true);
            #region result views

            // Each layout reuses the same result view-model instances, so switching layouts does
            // not create new results.
            DualVertHorzResultViewModel normalView = new DualVertHorzResultViewModel(ViewData, this, ViewLocator.CreateChild("Normal"), ServiceContext);
            normalView.ResultSetName = "Normal";
            // The fractions come in groups that each sum to 1: .65 + .35 and .75 + .25; each
            // layout passes one more number than it has results.
            normalView.SetSize(.65, .35, .75, .25);
            normalView.SetResults(new List<ResultViewModelEx>() { spectrumResultVM, metersResultVM, signalListResultVM });
            AddResultView(normalView);

            TriVertHorzResultViewModel mamView = new TriVertHorzResultViewModel(ViewData, this, ViewLocator.CreateChild("Mam"), ServiceContext);
            mamView.ResultSetName = "Normal & MAM";
            // Here the groups are .65 + .35 and .2 + .55 + .25, both summing to 1.
            mamView.SetSize(.65, .35, .2, .55, .25);
            mamView.SetResults(new List<ResultViewModelEx>() { measureAtMarkerResultVM, spectrumResultVM, metersResultVM, signalListResultVM });
            AddResultView(mamView);

            TriHorzDualVertResultViewModel scanView = new TriHorzDualVertResultViewModel(ViewData, this, ViewLocator.CreateChild("Scan"), ServiceContext);
            scanView.ResultSetName = "Scan";
            // Groups .25 + .55 + .2 and .75 + .25, both summing to 1.
            scanView.SetSize(.25, .55, .2, .75, .25);
            scanView.SetResults(new List<ResultViewModelEx>() { scanResultVM, spectrumResultVM, metersResultVM, signalListResultVM });
            AddResultView(scanView);

            TriHorzTriVertResultViewModel scanMamView = new TriHorzTriVertResultViewModel(ViewData, this, ViewLocator.CreateChild("ScanMam"), ServiceContext);
            scanMamView.ResultSetName = "Scan & MAM";
            // Groups .25 + .55 + .2 and .2 + .55 + .25 for the five results of the scan and MAM
            // layout.
            scanMamView.SetSize(.25, .55, .2, .2, .55, .25);
            scanMamView.SetResults(new List<ResultViewModelEx>() { scanResultVM, measureAtMarkerResultVM, spectrumResultVM, metersResultVM, signalListResultVM });
            AddResultView(scanMamView);

            DualVertHorzResultViewModel expandMetersView = new DualVertHorzResultViewModel(ViewData, this, ViewLocator.CreateChild("ExpandMeters"), ServiceContext);
            expandMetersView.ResultSetName = "Expand Meter";
            // Same layout type as Normal, but the meter split is .5/.5 instead of .75/.25, with
            // expand meters in place of meters.
            expandMetersView.SetSize(.65, .35, .5, .5);
            expandMetersView.SetResults(new List<ResultViewModelEx>() { spectrumResultVM, expandMetersResultVM, signalListResultVM });
            AddResultView(expandMetersView);

            TriHorzDualVertResultViewModel scanExpandMetersView = new TriHorzDualVertResultViewModel(ViewData, this, ViewLocator.CreateChild("ScanExpandMeters"), ServiceContext);
            scanExpandMetersView.ResultSetName = "Scan Expand Meter";
            scanExpandMetersView.SetSize(.25, .55, .2, .5, .5);
            scanExpandMetersView.SetResults(new List<ResultViewModelEx>() { scanResultVM, spectrumResultVM, expandMetersResultVM, signalListResultVM });
            AddResultView(scanExpandMetersView);

            #endregion
        }

        protected void AddBlockDiagram()
        {
            var vm = new SweptBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram"), ServiceContext, true, true, true, true);
            AddChild(vm, true);
        }

        #region HardkeyPanels

        private void AddDisplayHardkeyPanel()
        {
            // msm disp
            var newKeyMap = new ValuesInfo();
            // The measurement display view model is created first and placed in ViewModels under
            // "MeasDisplayVM". The default key map is then added and the panel is built from the
            // same newKeyMap.
            var measDispvm = new IfMonMeasDisplayViewModel(Measurement, newKeyMap, this, ViewLocator.CreateChild("MeasDisplay"), ServiceContext);
            newKeyMap.ViewModels.Add("MeasDisplayVM", measDispvm);
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(newKeyMap, true, false);

            var vm = new DisplayHardkeyPanelViewModel(ViewData.Display, newKeyMap, this, ViewLocator.CreateChild("Display"), ServiceContext);
            AddChild(vm, true);
        }

        private void AddMarkerHardkeyPanel()
        {
            IfMonMarkerPanelFactory factory = new IfMonMarkerPanelFactory(this);
            // Six marker trace options are listed, primary through senary, regardless of the three
            // traces configured for the trace panel.
            List<object> traceOptions = new List<object>() { MarkerTraceEnum.TracePrimary, MarkerTraceEnum.TraceSecondary, MarkerTraceEnum.TraceTertiary, MarkerTraceEnum.TraceQuaternary, MarkerTraceEnum.TraceQuinary, MarkerTraceEnum.TraceSenary };
            // The marker sub-panels are built by the factory and passed to the hardkey view model
            // in this order.
            MarkerPanelFactoryBase[] runGroups = new MarkerPanelFactoryBase[] {
                        factory.CreateMarkerSettings(null, null),
                        factory.CreateMarkerPeakSearch(),
                        factory.CreateMarkerPeakSearchConfigFactory(),
                        factory.CreateMarkerProperties(traceOptions, null),
                        factory.CreateMarkerToPanelFactory()
                    };

            var markerVM = factory.CreateMarkerHardkeyViewModel(runGroups);
            markerVM.SetDefaultMarkerTraceBrushFunc();
            AddChild(markerVM, true);

            // The peak search hardkey is built from markerVM, so it can only be added after the
            // marker view model exists.
            AddChild(factory.CreatePeakSearchHardkey(markerVM), true);
        }
        #endregion
        #endregion SubVM

        /// <summary>
        /// Save and recall both build their view models from the shared ViewData, each under the
        /// child name passed in.
        /// </summary>
        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            return new IfMonSaveViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext);
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new IfMonRecallViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext);
        }
    }
}
