/*
 * Lays out the channel power measurement screen. It builds a trace result and a metrics result
 * shown side by side in a "Normal" layout, an optional gate view, the hardkey panels, a
 * measurement bar, input/output settings and a block diagram. Every child is built from the
 * inherited ViewData and gets a locator that is a child of this view's locator. Standard-specific
 * subclasses assign ViewData before calling Initialize, and they override the virtual factories
 * and hooks to supply their own trace, metrics, display key maps and measurement-setup panel.
 */
namespace Xsa.Presentation.Chp
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements;
    using Agilent.SA.Types;
    using Agilent.SA.Utils;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System;
    using System.Collections.Generic;
    using Xsa.Presentation;
    using Xsa.Presentation.SaveRecall;
    using Xsa.Presentation.Utils;

    public class ChpViewModel : MeasurementViewModelBaseEx
    {
        public ChpViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // When a subclass is constructed, this check fails, so initialization waits for the
            // subclass's own Initialize after it has assigned ViewData.
            if (GetType() == typeof(ChpViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // This is 25 milliseconds; the arguments are days, hours, minutes, seconds and
            // milliseconds, and the value is set after the base setup has run.
            Interval = new TimeSpan(0, 0, 0, 0, 25);

            // The same ValuesInfo is passed to both the trace view and the gate view, so its key
            // mappings and unit rules apply to both.
            var valuesInfo = ConfigValuesInfo();
            var chpTraceVm = GetTraceView(valuesInfo);
            // Result numbers follow creation order: the trace is 1, the metrics are 2, and the
            // gate is 3 when it exists.
            chpTraceVm.ResultNumber = 1;
            AddChild(chpTraceVm);

            var metricsVm = GetMetricsResult();
            metricsVm.ResultNumber = 2;
            AddChild(metricsVm);

            var dhorVm = new DualHorizontalResultViewModel(
                ViewData, this, ViewLocator.CreateChild("Normal", LocatorTokenFlags.None), ServiceContext);
            // The trace gets 72% and the metrics 28% of the "Normal" layout; the two fractions add
            // up to 1.
            dhorVm.SetSize(0.72, 0.28);
            dhorVm.SetName("Normal");
            dhorVm.SetResults(new List<ResultViewModelEx> { chpTraceVm, metricsVm });
            AddResultView(dhorVm);

            // The gate view and its "Gate" layout exist only when zero span is available;
            // otherwise no result 3 is created.
            if (IoUtils.ZeroSpanAvailable())
            {
                var gate = new ChpGateViewModel(
                    ViewData, valuesInfo, this, ViewLocator.CreateChild("GateView", LocatorTokenFlags.None), ServiceContext)
                {
                    ResultNumber = 3
                };
                AddChild(gate);
                // The gate layout reuses the same trace and metrics view models that are already
                // placed in the "Normal" layout.
                AddGateView(gate, chpTraceVm, metricsVm, "Gate");
            }

            // Hardkey panels are added only after the result views are registered; subclasses
            // override the measurement-setup step within this sequence.
            AddHardkeyPanels();

            AddAnnotationPanel();

            AddInputOutputHardkeyPanel();

            AddBlockDiagram();
        }

        /// <summary>
        /// This is the subclass hook for the metrics result; the overrides shown keep the
        /// "MetricsResult" locator name.
        /// </summary>
        protected virtual ChpMetricsViewModel GetMetricsResult()
        {
            return new ChpMetricsViewModel(ViewData, this, ViewLocator.CreateChild("MetricsResult", LocatorTokenFlags.None), ServiceContext);
        }

        /// <summary>
        /// This is the subclass hook for the trace result; LteChpViewModel finds its trace view
        /// again through this "Graph" locator name after Initialize.
        /// </summary>
        protected virtual ChpTraceViewModel GetTraceView(ValuesInfo info)
        {
            return new ChpTraceViewModel(ViewData, info, this, ViewLocator.CreateChild("Graph", LocatorTokenFlags.None), ServiceContext);
        }
        
        /// <summary>
        /// The key map takes view keys on the left to measurement parameter names on the right, and
        /// it is shared by the trace and gate views.
        /// </summary>
        protected virtual ValuesInfo ConfigValuesInfo()
        {
            var info = new ValuesInfo();

            info.KeyMap.Add("XStart", "GateViewStartTime");
            info.KeyMap.Add("XLength", "GateViewSweepTime");
            
            info.KeyMap.Add("ViewCenterFreq", "Center Frequency UI");
            info.KeyMap.Add("ViewSpan", "Span");

            info.KeyMap.Add("ReferenceLevel", "YRefValue");
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv");

            info.KeyMap.Add("Rbw", "Resolution Band Width");
            info.KeyMap.Add("RbwMode", "Resolution Bandwidth Auto");
            info.KeyMap.Add("Vbw", "Video Bandwidth");
            info.KeyMap.Add("VbwMode", "Video Bandwidth Auto");
            info.KeyMap.Add("SweepTime", "Sweep Time");
            info.KeyMap.Add("SweepTimeAuto", "Sweep Time Auto");
            info.KeyMap.Add("SweepPoints", "Sweep Points");

            // Both sweep-type keys resolve to the single parameter MeasSweepTypeUI.
            info.KeyMap.Add("SweepTypeHw", "MeasSweepTypeUI");
            info.KeyMap.Add("SweepType", "MeasSweepTypeUI");

            info.KeyMap.Add("Detector", "Detector");

            info.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            info.KeyMap.Add("InputZ", "Impedance");

            info.KeyMap.Add("YRefPosition", "YRefPosition");
            info.KeyMap.Add("TraceAnnotState", "TraceAnnotState");
            
            // This virtual step runs after the key map is filled and before the sweep-time
            // helpers; CALDEMEXChpViewModel overrides it with an empty body.
            SetRefValueUnitermination(info);
                
            // Both sweep-time helpers receive the finished map together with the measurement Data.
            SaUtils.SetSweepTimePorperty(Data, info);
            SweepPanelUtils.AddSweepTimeReadOnlyModifiers(info, Data);
            return info;
        }

        protected virtual void SetRefValueUnitermination(ValuesInfo info)
        {
            // Registers DbmOnlyUnits as the unit termination for the ReferenceLevel key.
            info.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);
        }

        private void AddAnnotationPanel()
        {
            // Unlike the other children, the measurement bar's locator is created with
            // CancelReuseCurrent instead of None.
            var panel = new ChpMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.CancelReuseCurrent), ServiceContext);
            AddChild(panel);
        }

        private void AddHardkeyPanels()
        {
            // The panels are added in a fixed order; AddMeasSetupHardkeyPanel is virtual, and the
            // marker and display steps call virtual hooks.
            AddFrequencyHardkeyPanel();
            AddAmplitudeHardkeyPanel();
            AddSweepHardkeyPanel();
            AddBwHardkeyPanel();
            AddDisplayHardkeyPanel();
            AddMarkerHardkeyPanel();
            AddTriggerHardkeyPanel();
            AddMeasSetupHardkeyPanel();
            AddTraceDetectorHardkeyPanel();
        }

        private void AddFrequencyHardkeyPanel()
        {
            AddChild(new FrequencyHardkeyPanelViewModel(
                ViewData.Frequency, this, ViewLocator.CreateChild("Frequency", LocatorTokenFlags.None), ServiceContext));
        }

        private void AddMarkerHardkeyPanel()
        {
            // All three factories register MarkerXValue, and the settings and peak-search
            // factories both register ZeroDeltaAction.
            var markerSettingsFactory = CreateMarkerSettingsFactory();
            var markerPropertiesFactory = CreateMarkerPropertiesFactory();
            var peakSearchFactory = CreateMarkerPeakSearchFactory();
            // The panel receives the factories in the order settings, peak search, properties,
            // which is not the order they were created in.
            var factories = new MarkerPanelFactoryBase[] { markerSettingsFactory, peakSearchFactory, markerPropertiesFactory };
            var markerVm = new MarkersHardkeyPanelViewModel(
                Measurement, this, ViewLocator.CreateChild("Marker", LocatorTokenFlags.None), ServiceContext, factories);
            AddChild(markerVm);
            // The peak-search panel is created from the marker panel and added as its own child
            // under "PeakSearch".
            AddChild(markerVm.CreatePeakSearchHardkeyPanelViewModel(ViewLocator.CreateChild("PeakSearch", LocatorTokenFlags.None)));
            MarkerUIDependencyUtilities.SetupCommonMarkerXLabel(
                MarkerDepInfos.MarkerType.Normal, MarkerDepInfos.MarkerType.Span, markerVm, null, null);
        }

        private MarkerPeakSearchPanelFactory CreateMarkerPeakSearchFactory()
        {
            var factory = new MarkerPeakSearchPanelFactory(Measurement.DataDictionary);
            factory.RegisterMarkerXKey("MarkerXValue");
            factory.RegisterPeakSearchKey("PeakSearchAction");
            factory.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");
            return factory;
        }

        protected virtual MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
        {
            // This method is virtual so subclasses can change the marker setup; the base offers
            // the Off, Normal and Span modes.
            var factory = new MarkerSettingsPanelFactory(Measurement.DataDictionary, false);
            var supportedMarkerTypes = new List<object>();
            supportedMarkerTypes.Add(MarkerDepInfos.MarkerType.Off);
            supportedMarkerTypes.Add(MarkerDepInfos.MarkerType.Normal);
            supportedMarkerTypes.Add(MarkerDepInfos.MarkerType.Span);
            factory.RegisterMarkerModeKey("MarkerTypeEnum", supportedMarkerTypes, MarkerDepInfos.MarkerType.Span);
            factory.RegisterZeroDeltaKey("ZeroDeltaAction");
            factory.RegisterMarkerXKey("MarkerXValue");
            factory.RegisterAllMarkerOffKey("AllOffAction");
            return factory;
        }

        private MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory()
        {
            var factory = new MarkerPropertiesPanelFactory(Measurement.DataDictionary);
            factory.RegisterReferenceMarkerKey("ReferenceTo");
            factory.RegisterMarkerXKey("MarkerXValue");
            return factory;
        }

        private void AddBwHardkeyPanel()
        {
            AddChild(new BwHardkeyPanelViewModel(
                ViewData.BandWidth, this, ViewLocator.CreateChild("Bandwidth", LocatorTokenFlags.None), ServiceContext));
        }

        private void AddDisplayHardkeyPanel()
        {
            var info = new ValuesInfo();
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(info, true, true);
            info.KeyMap.Add("ChpBarGraphOnOff", "BarGraphOnOff");
            // Subclass hook that runs before info is handed to both display view models, so any
            // mappings added here reach both; LteChpViewModel adds CarrierFreqType here.
            AddExtraDisplayKeyMaps(info);

            var vm = new ChpMeasDisplayViewModel(Measurement, info, this, ViewLocator.CreateChild("MeasDisplay", LocatorTokenFlags.None), ServiceContext);
            // The measurement display view model must be stored in info before
            // DisplayHardkeyPanelViewModel is constructed from that same info.
            info.ViewModels.Add(nameof(IDisplayHardkeyPanelViewDataEx.MeasDisplayVM), vm);
            AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, info, this, ViewLocator.CreateChild("Display", LocatorTokenFlags.None), ServiceContext));
        }

        protected virtual void AddExtraDisplayKeyMaps(ValuesInfo info)
        {
        }

        protected virtual void AddMeasSetupHardkeyPanel()
        {
            // These standards are stored in the MeasSetup misc items under the
            // UnsupportedStandards name; the subclasses that override this method do not add the
            // list.
            var unsupportedStds = new RadioStandard[]
            {
                RadioStandard.None,
                RadioStandard.IDEN_SSR5Ref,
                RadioStandard.LTE_FDD,
                RadioStandard.tdscdma_1_28_d,
                RadioStandard.Fcdpa_1_28_d,
                RadioStandard.tdscdma_1_28_u,
                RadioStandard.EUTRA_5MHZ,
                RadioStandard.EUTRA_20MHZ
            };

            ViewData.MeasSetup.ValuesInfo.MiscItems.Add(nameof(MeasSetupHardkeyPanelViewDataEx.UnsupportedStandards), unsupportedStds);
            AddChild(new ChpMeasSetupHardkeyPanelViewModel(
                ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup", LocatorTokenFlags.None), ServiceContext));
        }

        protected void AddBlockDiagram()
        {
            var vm = new SweptBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram", LocatorTokenFlags.None), ServiceContext);
            AddChild(vm);
        }

        protected void AddAmplitudeHardkeyPanel()
        {
            AddChild(new AmplitudeHardkeyPanelViewModel(
                ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude", LocatorTokenFlags.None), ServiceContext));
        }

        protected void AddSweepHardkeyPanel()
        {
            var vm = new SweepConfigPanelViewModel(
                ViewData.Sweep, this, ViewLocator.CreateChild("SweepConfig", LocatorTokenFlags.None), ServiceContext);
            // The sweep config view model is registered in the Sweep view data before the Sweep
            // hardkey panel is built from it.
            ViewData.Sweep.ValuesInfo.ViewModels.Add("SweepConfigVM", vm);
            AddChild(new SweepHardkeyPanelViewModel(
                ViewData.Sweep, this, ViewLocator.CreateChild("Sweep", LocatorTokenFlags.None), ServiceContext));
        }

        protected void AddTriggerHardkeyPanel()
        {
            AddChild(new TriggerHardkeyPanelViewModel(
                ViewData.Trigger, this, ViewLocator.CreateChild("Trigger", LocatorTokenFlags.None), ServiceContext));
        }
        
        protected void AddTraceDetectorHardkeyPanel()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("TraceTypeArray", "Trace Type");
            info.KeyMap.Add("TraceViewBlank", "TraceViewBlank");
            info.KeyMap.Add("Detector", "Detector");
            info.KeyMap.Add("Detector Auto", "Detector Auto");

            // Labels are defined for four trace types only; any other TraceType value has no entry
            // here.
            var traceTypeLabels = new Dictionary<object, LabelProvider>
            {
                { TraceType.ClearWrite,  new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.TraceClearAndWrite } },
                { TraceType.Average,  new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.TraceTraceAverage } },
                { TraceType.MaxHold,  new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.TraceMaxHold } },
                { TraceType.MinHold,  new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.TraceMinHold } },
            };

            info.EnumTypeDictionary.Add("TraceTypeLabels", traceTypeLabels);

            var traceVd = new TraceHardkeyViewDataManager(Measurement, info, ServiceContext);
            // For each of the same four trace types, this gives the label function for its clear
            // or restart action.
            var dictionaryCreateTraceLabelDelegates = new Dictionary<object, Func<string>>()
            {
                { TraceType.ClearWrite, SoftpanelResources.Methods.ClearAndWrite},
                { TraceType.Average, SoftpanelResources.Methods.RestartAveraging},
                { TraceType.MaxHold, SoftpanelResources.Methods.RestartMaxHold},
                { TraceType.MinHold, SoftpanelResources.Methods.RestartMinHold},
            };

            // The trace control and the detector are both created for trace 1 only, which matches
            // the single-trace panel built below.
            traceVd.CreateTraceControlViewData(1, dictionaryCreateTraceLabelDelegates);
            traceVd.CreateDetectorViewData(1, null, false);

            var vm = new SingleTraceDetectorHardkeyPanelViewModelNew(
                traceVd, this, ViewLocator.CreateChild("Trace", LocatorTokenFlags.None), ServiceContext);
            AddChild(vm);
        }

        protected void AddInputOutputHardkeyPanel()
        {
            AddChild(new InputOutputHardkeyPanelViewModel(
                ViewData, this, ViewLocator.CreateChild("InputOutput", LocatorTokenFlags.None), ServiceContext));
        }

        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            // Save and recall both operate on this view's ViewData under a child locator named by
            // childName; only save passes the extra false argument.
            return new SaveViewModel(ViewData, this, ViewLocator.CreateChild(childName, LocatorTokenFlags.None), ServiceContext, false);
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new RecallViewModel(ViewData, this, ViewLocator.CreateChild(childName, LocatorTokenFlags.None), ServiceContext);
        }
    }
}
