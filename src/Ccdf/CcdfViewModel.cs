/*
 * Assembles the CCDF measurement screen from child view models, all built on ViewData. A metrics
 * result and a trace graph are stacked in a result view named "Normal", followed by the hardkey
 * panels, a measurement bar and a block diagram selector. Initialize fixes that order. Subclasses
 * change parts by overriding the virtual Add methods, or by assigning ViewData before they call
 * the base Initialize. The constructor runs Initialize only when the object is exactly
 * CcdfViewModel, so a subclass runs its own Initialize after every base constructor has finished,
 * and the screen is built once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Ccdf;
using Agilent.SA.Types;
using Xsa.Presentation.SaveRecall;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Measurements.ADemod;

namespace Xsa.Presentation.Ccdf
{
    public class CcdfViewModel : MeasurementViewModelBaseEx
    {
        #region Constructor

        /// <summary>
        /// Protected so that subclasses can place the same metrics and trace results in their own
        /// layouts. Both fields stay null until AddViewModel runs.
        /// </summary>
        protected CcdfMetricsViewModel _numericResult;
        protected CcdfTraceViewModel _traceResult;

        public CcdfViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // The test is false while a subclass is being constructed. The subclass then calls its
            // own Initialize, which can set up view data first.
            if (GetType() == typeof(CcdfViewModel))
            {
                Initialize();
            }
        }

        #endregion

        protected new virtual void Initialize()
        {
            base.Initialize();
            AddViewModel();
            AddHardkeyPanels();
            AddAnnotationPanel();
            AddBlockDiagram();
        }

        protected virtual void AddViewModel()
        {
            // The interval is 25 milliseconds; the TimeSpan arguments are days, hours, minutes,
            // seconds and milliseconds.
            this.Interval = new TimeSpan(0, 0, 0, 0, 25);

            // A subclass that assigned ViewData with a non-null Amplitude keeps it. Otherwise,
            // shared CCDF view data is created here before any child is built from it.
            if (ViewData.Amplitude == null)
                ViewData = new CcdfSharedViewData(Measurement, null, ServiceContext);
            // Result numbers 1 (metrics) and 2 (graph) tell the two results in this screen apart.
            _numericResult = new CcdfMetricsViewModel(ViewData, this, ViewLocator.CreateChild("MetricsResult"), ServiceContext)
            {
                ResultNumber = 1
            };
            AddChild(_numericResult);

            // The key map links the graph's local names to the parameter names it binds to: the
            // Gaussian line, the reference trace, the information bandwidth and the x scale per
            // division.
            var info = new ValuesInfo();
            info.KeyMap.Add("GaussianTrace", NameStrings.GaussTraceVisible);
            info.KeyMap.Add("ReferenceTrace", NameStrings.RefTraceVisible);
            info.KeyMap.Add("InfoBW", NameStrings.InformationBw);
            info.KeyMap.Add("XScalePerDiv", NameStrings.XScalePerDiv);
            _traceResult = new CcdfTraceViewModel(ViewData, info, this, ViewLocator.CreateChild("Graph"), ServiceContext)
            {
                ResultNumber = 2
            };
            AddChild(_traceResult);

            // Both results go into one dual vertical layout. Its name, "Normal", is the one used
            // elsewhere to make this layout the active result view.
            var resultSlot = new DualVerticalResultViewModel(ViewData, this, ViewLocator.CreateChild("Normal"), ServiceContext);
            resultSlot.SetName("Normal");
            resultSlot.SetResults(new List<ResultViewModelEx>() { _numericResult, _traceResult });

            AddResultView(resultSlot);
        }
        protected virtual void AddAnnotationPanel()
        {
            var _measbar = new CcdfMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.Indexed), ServiceContext);
            AddChild(_measbar);
        }

        /// <summary>
        /// Marker adds two children, the Markers panel and the Peak Search panel. Every other call
        /// here adds one.
        /// </summary>
        private void AddHardkeyPanels()
        {
            AddFrequencyHardkeyPanel();
            AddAmplitudeHardkeyPanel();
            AddSweepHardkeyPanel();
            AddBwHardkeyPanel();
            AddDisplayHardkeyPanel();
            AddMeasSetupHardkeyPanel();
            AddTraceDetectorHardkeyPanel();
            AddMarkerHardkeyPanel();
            AddTriggerHardkeyPanel();
            AddInputOutputHardkeyPanel();
        }

        private void AddBwHardkeyPanel()
        {
            AddChild(new BwHardkeyPanelViewModel(ViewData.BandWidth, this, ViewLocator.CreateChild("Bandwidth"), ServiceContext));
        }

        private void AddFrequencyHardkeyPanel()
        {
            AddChild(new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"), ServiceContext));
        }

        protected virtual void AddMeasSetupHardkeyPanel()
        {
            // The standards listed here are handed to the Meas Setup panel. They are stored in the
            // MeasSetup data's MiscItems under "UnsupportedStandards" before the panel is
            // constructed from that same data.
            var unsupported = new[] 
            {
                RadioStandard.NoStandard,
                RadioStandard.CFMeasrc,
                RadioStandard.CdmaFwRev,
                RadioStandard.CdmaRevRev,
                RadioStandard.WCdmaBtsTest,
                RadioStandard.WCdmaUeTest,
                RadioStandard.HsdpaUeTxTest,
                RadioStandard.HsdpaUeRxTest,
            };
            ViewData.MeasSetup.ValuesInfo.MiscItems.Add("UnsupportedStandards", unsupported);
            AddChild(new CcdfMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }

        private void AddTraceDetectorHardkeyPanel()
        {
            // Unlike the panels built from a ViewData section, the Trace panel gets the
            // measurement itself, which it passes on to its Trace Control child.
            AddChild(new CcdfTraceDetectorHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Trace"), ServiceContext));
        }

        protected void AddBlockDiagram()
        {
            var blockDiagramSelector = new IQBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram"), ServiceContext, true);
            AddChild(blockDiagramSelector);
        }

        protected void AddMarkerHardkeyPanel()
        {
            var settingsFactory = CreateMarkerSettingsFactory();
            var propertiesFactory = CreateMarkerPropertiesFactory();
            var factories = new MarkerPanelFactoryBase[] { settingsFactory, propertiesFactory };

            // The settings and properties factories are passed in that order, together with the
            // "SelectedMarker" and "MarkerState" keys.
            var markHardkeyPanel = new MarkersHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Marker"), ServiceContext, factories, "SelectedMarker", "MarkerState", 12);
            AddChild(markHardkeyPanel);
            AddChild(new PeakSearchHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("PeakSearch"), ServiceContext));
            // Sets the common marker X label for the Normal and Reference marker types, passing
            // both the delta-X label and the plain X label functions.
            MarkerUIDependencyUtilities.SetupCommonMarkerXLabel(MarkerDepInfos.MarkerType.Normal,
                 MarkerDepInfos.MarkerType.Reference,
                 markHardkeyPanel,
                 SoftpanelResources.Methods.MarkerDeltaXValue,
                 SoftpanelResources.Methods.MarkerXValue
                 );
        }

        private MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
        {
            // The factory offers three marker types: Off, Normal and Reference. The X value has no
            // base unit and goes through a "dB" converter with the format "{0:f2}", so a value of
            // 3.456 is shown as 3.46.
            var factory = new MarkerSettingsPanelFactory(Measurement.DataDictionary, false);
            var markerTypeList = new List<Object>()
                                {
                                    MarkerDepInfos.MarkerType.Off,
                                    MarkerDepInfos.MarkerType.Normal,
                                    MarkerDepInfos.MarkerType.Reference
                                };
            factory.RegisterMarkerModeKey("MarkerTypeEnum", markerTypeList, MarkerDepInfos.MarkerType.Reference, null);
            factory.RegisterMarkerXKey("MarkerXValue", SoftpanelResources.Methods.MarkerXValue, Units.NoUnits, new SingleUnitConverter("dB", "{0:f2}"));
            factory.RegisterZeroDeltaKey("ZeroDeltaAction");
            factory.RegisterAllMarkerOffKey("AllOffAction");
            factory.RegisterMarkerCouplingKey("CoupleMarkers");
            return factory;
        }

        private MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory()
        {
            // The marker trace choices match the three CCDF traces: normal, reference and Gaussian
            // line. The X key and converter are the same as in the settings factory, so both
            // panels show X the same way.
            var factory = new MarkerPropertiesPanelFactory(Measurement.DataDictionary);
            factory.RegisterReferenceMarkerKey("ReferenceTo");
            var traceEnumList = new List<Object>()
                                {
                                    MarkerTrace.Normal,
                                    MarkerTrace.Reference,
                                    MarkerTrace.GaussianLine
                                };
            factory.RegisterMarkerTraceKey("MarkerTraceEnum", traceEnumList, false, false);
            factory.RegisterMarkerXKey("MarkerXValue", SoftpanelResources.Methods.MarkerXValue, Units.NoUnits, new SingleUnitConverter("dB", "{0:f2}"));
            return factory;
        }

        protected void AddAmplitudeHardkeyPanel()
        {
            AddChild(new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude"), ServiceContext));
        }

        protected void AddSweepHardkeyPanel()
        {
            // The XScale panel is not added as a child here. Instead it is stored in the Sweep
            // data's ViewModels under "SweepXScaleVM" before the Sweep panel is built from that
            // data.
            var sweepXsv = new SweepXScalePanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("XScale"), ServiceContext);
            ViewData.Sweep.ValuesInfo.ViewModels.Add("SweepXScaleVM", sweepXsv);
            AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"), ServiceContext));
        }

        /// <summary>
        /// By default the trace annotation entry is hidden and read-only. Subclasses override this
        /// method to add their own keys to the map.
        /// </summary>
        protected virtual void AddDisplayHardkeyPanel(bool isVisibleTraceAnnot = false, bool isReadonlyTraceAnnot = true)
        {
            var info = new ValuesInfo();
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(info, isVisibleTraceAnnot, isReadonlyTraceAnnot);
            AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, info, this, ViewLocator.CreateChild("Display"), ServiceContext));
        }

        protected void AddTriggerHardkeyPanel()
        {
            AddChild(new TriggerHardkeyPanelViewModel(ViewData.Trigger, this, ViewLocator.CreateChild("Trigger"), ServiceContext));
        }

        protected void AddInputOutputHardkeyPanel()
        {
            AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput"), ServiceContext));
        }

        /// <summary>
        /// Save and Recall are both built from the whole ViewData with the same two flags.
        /// </summary>
        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            return new SaveViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, false, true);
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new RecallViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, false, true);
        }
    }
}
