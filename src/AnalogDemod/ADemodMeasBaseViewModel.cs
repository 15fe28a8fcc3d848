/*
 * Builds the view model for an analog demodulation measurement: its result views, the screen
 * layouts that arrange them, the hardkey panels, the measurement bar, the block diagram and the
 * save and recall screens. Derived measurement view models call these protected builders and
 * override the virtual hooks to change the result order, the dependencies, the trace panel, the
 * marker trace choices and the marker units. Every result layout reuses one set of result view
 * models created in AddViews. Selecting a result writes a window number into the CurrentWindow
 * parameter. Marker X and Y value models change their labels, units and converters whenever a
 * marker's mode or trace changes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Units = Keysight.XFramework.Common.Units;
using NumericConverter = Keysight.XFramework.Common.NumericConverter;
using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation.AnalogDemod
{
    // This shows possible hardkeypanels. Actual implemenation meas 
    // might not show up all these hard key panels.
    public class ADemodMeasBaseViewModel : MeasurementViewModelBaseEx
    {
        /// <summary>
        /// The ten converters below are built once per view model. SetupMarkerYWithTraceUnits
        /// assigns the same instance to the MarkerY value models of every marker whose trace
        /// reports the matching unit family.
        /// </summary>
        private NumericConverter amptdConverter = new NumericConverter(Units.dBm, 2);
        private NumericConverter percentConverter = new NumericConverter(new Units("%, m%"), 3);
        private NumericConverter freqConverter = new NumericConverter(new Units("Hz, GHz, MHz, kHz"), 3);
        private NumericConverter radianConverter = new NumericConverter(new Units("rad, mrad"), 3);
        private NumericConverter degreeConverter = new NumericConverter(new Units("deg, mdeg"), 3);
        private NumericConverter dBamConverter = new NumericConverter(new Units("dBam"), 3);
        private NumericConverter dBcPerHzConverter = new NumericConverter(new Units("dBc/Hz"), 3);
        private NumericConverter dBHzConverter = new NumericConverter(new Units("dBHz"), 3);
        private NumericConverter dBradConverter = new NumericConverter(new Units("dBrad"), 3);
        private NumericConverter dBdegConverter = new NumericConverter(new Units("dBdeg"), 3);

        /// <summary>
        /// The settings and peak search factories are kept in fields because derived classes and
        /// the marker unit setup need them after AddMarkerHardkeyPanel. They stay null until that
        /// method runs.
        /// </summary>
        protected MarkerSettingsPanelFactory _markerSettingsFactory;
        protected MarkerPeakSearchPanelFactory _peakSearchFactory;
        /// <summary>
        /// The result view models below are created in AddViews and stay null until it runs.
        /// AddResultByOrder and the layout views read them, so those must run after they are
        /// created.
        /// </summary>
        protected RfSpectrumTraceViewModel _rfSpectrumTraceVm;
        protected DemodWaveformTraceViewModel _demodWfmTraceVm;
        protected AfSpectrumTraceViewModel _afSpectrumTraceVm;
        protected ADemodMetricsViewModel _metricsResultVm;
        protected ADemodMetricsMiniViewModel _miniMetricsResultVm;
        protected SimpleMarkerTableViewModel _markerTableVm;

        /// <summary>
        /// The constructor runs Initialize only when the object is exactly this base type. A
        /// derived class must call Initialize itself, from its own constructor, once its own state
        /// is ready.
        /// </summary>
        public ADemodMeasBaseViewModel(IMeasurementEx measurement,
                                           IViewModel parent,
                                           Locator locator,
                                           ServiceContext serviceContext) :
            base(measurement, parent, locator, serviceContext)
        {
            // Main initialization will be called by derived constructor
            if (GetType() == typeof(ADemodMeasBaseViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Runs the base initialization first and then sets the update Interval to 25 ms, so the
        /// base setup cannot overwrite that value.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            Interval = new TimeSpan(0, 0, 0, 0, 25); // 25 ms
        }

        /// <summary>
        /// Creates the six result view models, registers them as children and then builds seven
        /// layouts that share those instances. For example, _metricsResultVm appears in all three
        /// dual layouts and all three tri layouts.
        /// </summary>
        protected virtual void AddViews()
        {
            
            // Maps the view keys of the RF spectrum trace to data dictionary parameter names. The
            // "1" suffix on its scale parameters matches window number 1, which
            // UpadteDataDictionaryParameters assigns to this trace type.
            var rfSpecValuesInfo = new ValuesInfo();
            rfSpecValuesInfo.KeyMap.Add("ViewCenterFreq", "Center Frequency");
            rfSpecValuesInfo.KeyMap.Add("ViewSpan", "Span");
            rfSpecValuesInfo.KeyMap.Add("Rbw", "Resolution Band Width");
            rfSpecValuesInfo.KeyMap.Add("RbwMode", "Resolution Bandwidth Auto");
            rfSpecValuesInfo.KeyMap.Add("ReferenceLevel", "ReferenceLevel1");
            rfSpecValuesInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv1");
            rfSpecValuesInfo.KeyMap.Add("YRefPosition", "YReferencePosition1");
            _rfSpectrumTraceVm = new RfSpectrumTraceViewModel(ViewData, rfSpecValuesInfo, this, ViewLocator.CreateChild("RfSpectrumTraceResult"), ServiceContext) { };
            _demodWfmTraceVm = new DemodWaveformTraceViewModel(ViewData, this, ViewLocator.CreateChild("DemodWaveformTraceResult"), ServiceContext, SoftpanelResources.DemodWaveform,
                "Demod Waveform", SoftpanelResources.Methods.DemodWaveform, 2, 1);

            // The AF spectrum scale parameters carry the suffix "3", which matches window number 3
            // that UpadteDataDictionaryParameters assigns to AfSpectrumTraceViewModel.
            ValuesInfo AfSpecValuesInfo = new ValuesInfo();
            AfSpecValuesInfo.KeyMap.Add("AFResBWAuto", "AFResBWAuto");
            AfSpecValuesInfo.KeyMap.Add("ReferenceLevel", "ReferenceLevel3");
            AfSpecValuesInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv3");
            AfSpecValuesInfo.KeyMap.Add("YRefPosition", "YReferencePosition3");
            AfSpecValuesInfo.KeyMap.Add("YScaleType", "AF Spectrum Y Scale Type");
            _afSpectrumTraceVm = new AfSpectrumTraceViewModel(
                ViewData,
                AfSpecValuesInfo,
                this,
                ViewLocator.CreateChild("AfSpectrumTraceResult"),
                ServiceContext,
                SoftpanelResources.AFSpectrum,
                "AF Spectrum",
                SoftpanelResources.Methods.AFSpectrum,
                3, 5);

            _metricsResultVm = new ADemodMetricsViewModel(ViewData, this, ViewLocator.CreateChild("MetricsResult"), ServiceContext, SoftpanelResources.ResultTable, SoftpanelResources.Methods.ResultTable, 5);
            _miniMetricsResultVm = new ADemodMetricsMiniViewModel(ViewData, this, ViewLocator.CreateChild("MiniMetricsResult"), ServiceContext, SoftpanelResources.Metrics, SoftpanelResources.Methods.Metrics, 4);

            // The marker table reads marker data through an ADemodMarkerAdapter wrapped around the
            // shared ViewData.
            _markerTableVm = new SimpleMarkerTableViewModel(new ADemodMarkerAdapter(ViewData), ViewData, null, this, ViewLocator.CreateChild("MarkerTable"), ServiceContext);

            if (_markerTableVm != null)
            {
                // Gives the marker table its title and result number 6 before it is added as a
                // child or placed in any layout.
                _markerTableVm.UpdateWindowTitle(SoftpanelResources.MarkerTable
                                               , SoftpanelResources.Methods.MarkerTable);
                _markerTableVm.UpdateResultNumber(6);
            }

            // Children are registered before the layouts are built, so every layout refers to view
            // models that are already children of this measurement.
            AddResultByOrder();

            // The quad layout shows the compact metrics view, not the full metrics table, next to
            // the three traces.
            var quadDualHorResVw = new QuadResultViewModel(ViewData, this, ViewLocator.CreateChild("QuadView"), ServiceContext);
            quadDualHorResVw.SetName("Quad");
            quadDualHorResVw.SetResults(new List<ResultViewModelEx>
                                         {
                                             _rfSpectrumTraceVm,
                                             _demodWfmTraceVm,
                                             _afSpectrumTraceVm,
                                             _miniMetricsResultVm,
                                         });
            AddResultView(quadDualHorResVw);

            var combo2 = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("RfSpectrum"), ServiceContext);
            // The two fractions split the layout between the trace and the metrics table and add
            // up to 1: 0.63 + 0.37 = 1.
            combo2.SetSize(.63, .37);
            combo2.SetName("RF Spectrum");
            combo2.SetResults(new List<ResultViewModelEx> { _rfSpectrumTraceVm, _metricsResultVm });
            AddResultView(combo2);

            var combo3 = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("DemodWaveform"), ServiceContext);
            combo3.SetSize(.63, .37);
            combo3.SetName("Demod Waveform");
            combo3.SetResults(new List<ResultViewModelEx> { _demodWfmTraceVm, _metricsResultVm });
            AddResultView(combo3);

            var combo4 = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("AfSpectrum"), ServiceContext);
            combo4.SetSize(.63, .37);
            combo4.SetName("AF Spectrum");
            combo4.SetResults(new List<ResultViewModelEx> { _afSpectrumTraceVm, _metricsResultVm });
            AddResultView(combo4);

            var dualResMkr1 = new TriHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("RfSpectrumMarkerTable"), ServiceContext);
            // The three fractions for the marker table, the trace and the metrics add up to 1: 0.4
            // + 0.36 + 0.24 = 1. The same split is used for all three marker table layouts.
            dualResMkr1.SetSize(.4, .36, .24);
            dualResMkr1.SetName("RfSpectrumMarkerTable");
            dualResMkr1.SetResults(new List<ResultViewModelEx> { _markerTableVm, _rfSpectrumTraceVm, _metricsResultVm });
            AddResultView(dualResMkr1);

            var dualResMkr2 = new TriHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("DemodWfmMarkerTable"), ServiceContext);
            dualResMkr2.SetSize(.4, .36, .24);
            dualResMkr2.SetName("DemodWfmMarkerTable");
            dualResMkr2.SetResults(new List<ResultViewModelEx> { _markerTableVm, _demodWfmTraceVm, _metricsResultVm });
            AddResultView(dualResMkr2);

            var dualResMkr3 = new TriHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("AfSpectrumMarkerTable"), ServiceContext);
            dualResMkr3.SetSize(.4, .36, .24);
            dualResMkr3.SetName("AfSpectrumMarkerTable");
            dualResMkr3.SetResults(new List<ResultViewModelEx> { _markerTableVm, _afSpectrumTraceVm, _metricsResultVm });
            AddResultView(dualResMkr3);

            // AddDependencies runs last, so an override can rely on every result view model and
            // layout already existing.
            AddDependencies();
        }

        /// <summary>
        /// Sets the order in which the result view models become children. An override can reorder
        /// them or leave some out, but it runs after the fields are assigned and before the layouts
        /// are built.
        /// </summary>
        protected virtual void AddResultByOrder()
        {
            AddChild(_rfSpectrumTraceVm);
            AddChild(_demodWfmTraceVm);
            AddChild(_afSpectrumTraceVm);
            AddChild(_miniMetricsResultVm);
            AddChild(_metricsResultVm);
            AddChild(_markerTableVm);
        }

        /// <summary>
        /// Empty hook that derived classes override to wire up dependencies once all views exist.
        /// </summary>
        protected virtual void AddDependencies()
        {
        }

        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            // The base handler runs first, so NavigationService.SelectedResult already holds the
            // new selection when the window number is written.
            base.OnSelectedResultChanged(e);
            UpadteDataDictionaryParameters(e);
        }

        /// <summary>
        /// Writes a window number for the selected result: RF spectrum 1, demod waveform 2, AF
        /// spectrum 3, and 4 for either metrics view. The "is" checks also match subclasses, and
        /// the order of the checks decides which branch a type that fits several takes. Any other
        /// result, such as the marker table, leaves CurrentWindow unchanged. Returning on a null
        /// selection keeps CurrentWindow unchanged as well.
        /// </summary>
        protected virtual void UpadteDataDictionaryParameters(SelectionChangeInfo e)
        {
            var vm = NavigationService.SelectedResult;
            if (vm == null) return;
            var currentWindow = Data.SafeGet<IIntParameter>("CurrentWindow");

            if (vm is RfSpectrumTraceViewModel) 
            {
                currentWindow.Value = 1;
            }
            else if (vm is DemodWaveformTraceViewModel)
            {
                currentWindow.Value = 2;
            }
            else if (vm is AfSpectrumTraceViewModel)
            {
                currentWindow.Value = 3;
            }
            else if (vm is ADemodMetricsMiniViewModel || vm is ADemodMetricsViewModel)
            {
                currentWindow.Value = 4;
            }
        }

        /// <summary>
        /// Adds the hardkey panels as children in a fixed order, ending with the input/output
        /// panel, which is built inline because it needs no extra setup.
        /// </summary>
        protected void AddHardkeyPanels()
        {
            AddFrequencyHardkeyPanel();
            AddAmplitudeHardkeyPanel();
            AddSweepHardkeyPanel();
            AddBwHardkeyPanel();
            AddDisplayHardkeyPanel();
            AddMeasSetupHardkeyPanel();
            AddMarkerHardkeyPanel();
            AddTriggerHardkeyPanel();
            AddTraceHardkeyPanel();

            AddChild(new InputOutputHardkeyPanelViewModel(
                ViewData, this, ViewLocator.CreateChild("InputOutput"), ServiceContext));
        }

        protected void AddMeasBar()
        {
            // The meas bar locator is created with LocatorTokenFlags.DoNotCreate, unlike the other
            // CreateChild calls in this class.
            var measBarVm = new ADemodMeasBarViewModel(ViewData, this, 
                ViewLocator.CreateChild("ADemod MeasBar", LocatorTokenFlags.DoNotCreate),
                ServiceContext);
            AddChild(measBarVm);
        }

        protected void AddBlockDiagram()
        {
            // The block diagram selector is added through its IViewModel interface. The final
            // false argument is passed unchanged to its constructor.
            var vm = new IQBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram"), ServiceContext, false) as IViewModel;
            AddChild(vm);
        }

        private void AddFrequencyHardkeyPanel()
        {
            AddChild(new FrequencyHardkeyPanelViewModel<ADemodFrequencyPanelView>(
                         ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"), ServiceContext));
        }

        protected void AddAmplitudeHardkeyPanel()
        {
            // The cast throws InvalidCastException if ViewData.Amplitude is not an
            // AmplitudeViewData. The Y scale view model is stored in MiscItems under
            // "AmplitudeYScaleVM" before the amplitude panel is constructed, so it is already
            // present when that panel is built from ViewData.Amplitude.
            ADemodYScalePanelViewModel amplitudeYScaleVM = new ADemodYScalePanelViewModel(((AmplitudeViewData)ViewData.Amplitude).YScale,
                this, ViewLocator.CreateChild("YScale"), ServiceContext);
            ViewData.Amplitude.ValuesInfo.MiscItems.Add("AmplitudeYScaleVM", amplitudeYScaleVM);
            AddChild(new AmplitudeHardkeyPanelViewModel(
                         ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude"), ServiceContext));
        }

        /// <summary>
        /// Virtual so that a measurement can replace the sweep panel.
        /// </summary>
        protected virtual void AddSweepHardkeyPanel()
        {
            AddChild(new SweepHardkeyPanelViewModel(
                         ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"), ServiceContext));
        }

        protected void AddBwHardkeyPanel()
        {
            AddChild(new BwHardkeyPanelViewModel(
                         ViewData.BandWidth, this, ViewLocator.CreateChild("Bandwidth"), ServiceContext));
        }

        protected void AddDisplayHardkeyPanel()
        {
            // Starts from the default display key map and then registers the measurement display
            // panel under "MeasDisplayVM" before the value set goes to the display hardkey panel.
            ValuesInfo valuesInfo = new ValuesInfo();
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(valuesInfo, true, false);
            SettingsPanelViewModelEx displayVM = new MeasDisplayPanelViewModel(ViewData.Display, this,
                ViewLocator.CreateChild("MeasDisplay"), ServiceContext);
            valuesInfo.ViewModels.Add("MeasDisplayVM", displayVM);
            AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, valuesInfo, this,
                ViewLocator.CreateChild("Display"), ServiceContext));
        }

        private void AddMeasSetupHardkeyPanel()
        {
            AddChild(new MeasSetupMainPanelViewModel(ViewData, this,
                                                 ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }

        protected void AddTriggerHardkeyPanel()
        {
            AddChild(new TriggerHardkeyPanelViewModel(
                         ViewData.Trigger, this,
                         ViewLocator.CreateChild("Trigger"),
                         ServiceContext));
        }

        /// <summary>
        /// By default the Trace key gets a blank panel. Derived classes override this to supply a
        /// real trace panel.
        /// </summary>
        protected virtual void AddTraceHardkeyPanel()
        {
            AddChild(new BlankHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Trace"), 
                ServiceContext, SoftpanelResources.Methods.Trace));
        }

        /// <summary>
        /// Builds the four marker panel factories, creates the marker hardkey panel for 12 markers
        /// and derives the peak search panel from it. It then sets up noise-mode Y visibility and
        /// attaches per-marker unit switching for X and Y. The unit callbacks are passed on through
        /// the virtual GetMarkerXUnit and GetMarkerYUnit, so derived classes decide units per
        /// trace.
        /// </summary>
        protected void AddMarkerHardkeyPanel()
        {
            _markerSettingsFactory = CreateMarkerSettingsFactory();
            var markerPropertiesFactory = CreateMarkerPropertiesFactory();
            _peakSearchFactory = CreateMarkerPeakSearchFactory();
            var markerToFactory = CreateMarkerToFactory();

            // The factory order in this array is the order in which it is handed to
            // MarkersHardkeyPanelViewModel.
            var markerFactories = new MarkerPanelFactoryBase[]
                                      {
                                          _markerSettingsFactory,
                                          _peakSearchFactory,
                                          markerPropertiesFactory,
                                          markerToFactory
                                      };

            var markersVM = new MarkersHardkeyPanelViewModel(Measurement, this,
                ViewLocator.CreateChild("Marker"),
                ServiceContext,
                markerFactories,
                "SelectedMarker",
                "MarkerState",
                12);
            markersVM.SetDefaultMarkerTraceBrushFunc();
            AddChild(markersVM);

            // The peak search panel is created from the marker panel, so the marker panel must
            // exist first.
            AddChild(markersVM.CreatePeakSearchHardkeyPanelViewModel(ViewLocator.CreateChild("PeakSearch")));

            MarkerUIDependencyUtilities.SetupMarkerYVisibility(MarkerMode.Noise, 
                12, _markerSettingsFactory);

            // "MarkerTraceNum" holds one element per marker. The unit setup below watches element
            // markerNumber - 1, so marker 1 uses element 0.
            var traceMarkerWideArray = Data.SafeGet<IEnumParameterArray>("MarkerTraceNum");
            SetupMarkerXWithTraceUnits(12, traceMarkerWideArray,
                (i) =>
                {
                    // The callback receives the marker's trace number, read from its
                    // MarkerTraceIntNumber value, and returns the units for that trace.
                    return this.GetMarkerXUnit(i);
                }, markersVM, _markerSettingsFactory);

            SetupMarkerYWithTraceUnits(12, traceMarkerWideArray,
                (i) =>
                {
                    return this.GetMarkerYUnit(i);
                }, markersVM, _markerSettingsFactory);
        }

        /// <summary>
        /// For markers 1 through totalMarkerNum, it replaces each MarkerX value model's Modifier.
        /// The new modifier makes the value read-only while the marker mode is Off. It then adds an
        /// action, run when the mode or the marker's trace element changes, that picks a frequency
        /// or time label, units and converter from the trace's units. The markerSettingsFactory
        /// argument is not read here.
        /// </summary>
        public void SetupMarkerXWithTraceUnits(int totalMarkerNum, IEnumParameterArray markerTraceArray,
            Func<int, Units> GetTraceUnit, MarkersHardkeyPanelViewModel markerHKeyVM, MarkerSettingsPanelFactory markerSettingsFactory)
        {
            for (int markerNumber = 1; markerNumber <= totalMarkerNum; ++markerNumber)
            {
                var markerXValueModels = markerHKeyVM.GetMarkerViewValuesList(markerNumber, "MarkerX");
                var markerTraceInt = markerHKeyVM.GetMarkerViewValue(markerNumber, "MarkerTraceIntNumber");
                var markerMode = markerHKeyVM.GetMarkerViewValue(markerNumber, "MarkerModeEnum");

                int unitIndex = 0;
                foreach (NumericParamValue markerX in markerXValueModels)
                {
                    // Assigning a new Modifier drops any modifier the value model already had. The
                    // following AddAction extends this new one.
                    markerX.Modifier = new ValueModifier<ParamValue>((p) =>
                    {
                        p.IsReadOnly = markerMode.Value.Equals(MarkerMode.Off);
                    }, markerMode);

                    markerX.Modifier.AddAction((p) =>
                    {
                        // unitIndex is captured as 0 and never changed, so only the first entry of
                        // each unit set is compared. For example, the base GetMarkerXUnit returns
                        // FrequencyUnits, whose first entry equals FrequencyUnits[0], so the base
                        // class always takes the frequency branch.
                        var units = GetTraceUnit((int)markerTraceInt.Value);

                        if (units[unitIndex].UnitString == UnitTerminations.FrequencyUnits[unitIndex].UnitString)
                        {
                            if (markerMode.Value.Equals(MarkerMode.Delta))
                            {
                                // Delta mode gets the delta label. Normal, Noise and Off get the
                                // plain label. The label is rebuilt each time the mode changes
                                // because the mode is one of the action's triggers.
                                markerX.LabelFunc = SoftpanelResources.Methods.MarkerDeltaFrequency;
                            }
                            else
                            {
                                markerX.LabelFunc = SoftpanelResources.Methods.MarkerFrequency;
                            }
                            markerX.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
                            // Frequency markers use a MarkerXValueConverter bound to the MarkerX
                            // array and SelectedMarker, the same kind the marker factories
                            // register.
                            markerX.Converter = new MarkerXValueConverter(Data.SafeGet<ITimeFreqParameterArray>("MarkerX"),
                                Data.SafeGet<IIntParameter>("SelectedMarker"));
                        }
                        else if (units[unitIndex].UnitString == UnitTerminations.TimeUnits[unitIndex].UnitString)
                        {
                            if (markerMode.Value.Equals(MarkerMode.Delta))
                            {
                                markerX.LabelFunc = SoftpanelResources.Methods.MarkerDeltaTime;
                            }
                            else
                            {
                                markerX.LabelFunc = SoftpanelResources.Methods.MarkerTime;
                            }
                            markerX.Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
                            // Time markers use a new plain converter over s, ms, µs and ns,
                            // created each time the action runs.
                            markerX.Converter = new NumericConverter(new Units("s,ms,µs,ns"), 3);
                        }
                        else
                        {
                            // When the first unit matches neither family, a debug assertion fires
                            // and the label, units and converter keep their previous values.
                            Agilent.SA.Utils.AssertUtil.DebugAssert("Unspecified units", false);
                        }

                    }, markerMode, markerTraceArray[markerNumber - 1]);
                     
                }
            }
        }
        /// <summary>
        /// For markers 1 through totalMarkerNum, it adds an action to each MarkerY value model that
        /// sets units and a shared converter from the trace's units. Unlike the X setup, it extends
        /// the existing Modifier instead of replacing it, so every MarkerY value model must already
        /// carry one. The action is triggered only by the marker's trace element, not by the mode.
        /// The markerSettingsFactory argument is not read here.
        /// </summary>
        public void SetupMarkerYWithTraceUnits(int totalMarkerNum, IEnumParameterArray markerTraceArray,
            Func<int, Units> GetTraceUnit, MarkersHardkeyPanelViewModel markerHKeyVM, MarkerSettingsPanelFactory markerSettingsFactory)
        {
            for (int markerNumber = 1; markerNumber <= totalMarkerNum; ++markerNumber)
            {
                var markerYValueModels = markerHKeyVM.GetMarkerViewValuesList(markerNumber, "MarkerY");
                var markerTraceInt = markerHKeyVM.GetMarkerViewValue(markerNumber, "MarkerTraceIntNumber");
                int unitIndex = 0; 

                foreach (NumericParamValue markerY in markerYValueModels)
                {
                    markerY.Modifier.AddAction((p) =>
                    {
                        // The checks run in order and the first matching unit family wins,
                        // comparing only entry 0. For example, the base GetMarkerYUnit returns
                        // AmplitudeUnits, which skips the frequency, radian, degree and percent
                        // checks and lands on the dBm units with amptdConverter.
                        var units = GetTraceUnit((int)markerTraceInt.Value);
                        if (units[unitIndex].UnitString == UnitTerminations.FrequencyUnits[unitIndex].UnitString)
                        {
                            markerY.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
                            markerY.Converter = freqConverter;
                        }
                        else if(units[unitIndex].UnitString == UnitTerminations.RadianUnits[unitIndex].UnitString)
                        {
                            markerY.Units = Units.ParseWithoutSemantics(UnitTerminations.RadianTerminations);
                            markerY.Converter = radianConverter;
                        }
                        else if(units[unitIndex].UnitString == UnitTerminations.DegreeUnits[unitIndex].UnitString)
                        {
                            markerY.Units = Units.ParseWithoutSemantics(UnitTerminations.DegreeTerminations);
                            markerY.Converter = degreeConverter;
                        }
                        else if(units[unitIndex].UnitString == UnitTerminations.PercentUnits[unitIndex].UnitString)
                        {
                            markerY.Units = Units.ParseWithoutSemantics(UnitTerminations.PercentTerminations);
                            markerY.Converter = percentConverter;
                        }
                        else if(units[unitIndex].UnitString == UnitTerminations.AmplitudeUnits[unitIndex].UnitString)
                        {
                            markerY.Units = Units.ParseWithoutSemantics(UnitTerminations.DbmTermination);
                            markerY.Converter = amptdConverter;
                        }
                        else if (units[unitIndex].UnitString == UnitTerminations.DbAmUnits[unitIndex].UnitString)
                        {
                            markerY.Units = Units.ParseWithoutSemantics(UnitTerminations.DbAmTerminations);
                            markerY.Converter = dBamConverter;
                        }
                        else if (units[unitIndex].UnitString == UnitTerminations.DbcPerHzUnits[unitIndex].UnitString)
                        {
                            markerY.Units = Units.ParseWithoutSemantics(UnitTerminations.DbcPerHzTerminations);
                            markerY.Converter = dBcPerHzConverter;
                        }
                        else if (units[unitIndex].UnitString == UnitTerminations.DbHzUnits[unitIndex].UnitString)
                        {
                            markerY.Units = Units.ParseWithoutSemantics(UnitTerminations.DbHzTerminations);
                            markerY.Converter = dBHzConverter;
                        }
                        else if (units[unitIndex].UnitString == UnitTerminations.DbRadianUnits[unitIndex].UnitString)
                        {
                            markerY.Units = Units.ParseWithoutSemantics(UnitTerminations.DbRadianTerminations);
                            markerY.Converter = dBradConverter;
                        }
                        else if (units[unitIndex].UnitString == UnitTerminations.DbDegreeUnits[unitIndex].UnitString)
                        {
                            markerY.Units = Units.ParseWithoutSemantics(UnitTerminations.DbDegreeTerminations);
                            markerY.Converter = dBdegConverter;
                        }
                        else
                        {
                            // No family matched: a debug assertion fires and the Y units and
                            // converter keep their previous values.
                            Agilent.SA.Utils.AssertUtil.DebugAssert("Unspecified units", false);
                        }

                    },  markerTraceArray[markerNumber - 1]);
                }
            }
        }

        /// <summary>
        /// Default X units for any trace: frequency. Derived classes override this to return time
        /// units for time-domain traces.
        /// </summary>
        protected virtual Units GetMarkerXUnit(int i)
        {
            return UnitTerminations.FrequencyUnits;
        }

        /// <summary>
        /// Default Y units for any trace: amplitude, which the Y setup maps to dBm. Derived classes
        /// override this per trace number.
        /// </summary>
        protected virtual Units GetMarkerYUnit(int i)
        {
            return UnitTerminations.AmplitudeUnits;
        }

        /// <summary>
        /// Each factory here builds its own MarkerXValueConverter, but all of them read the same
        /// MarkerX array and SelectedMarker parameter.
        /// </summary>
        private MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
        {
            var factory = new MarkerSettingsPanelFactory(Measurement.DataDictionary, false);
            var mkrXConverter = new MarkerXValueConverter(Data.SafeGet<ITimeFreqParameterArray>("MarkerX"),Data.SafeGet<IIntParameter>("SelectedMarker"));
            factory.RegisterMarkerXKey("MarkerX", null, null, mkrXConverter);
            // Marker modes offered on the settings panel, in display order. MarkerMode.Off and
            // MarkerMode.Delta are also passed as separate arguments to RegisterMarkerModeKey.
            var markerModeValues = new List<object>
                                       {
                                           MarkerMode.Normal,
                                           MarkerMode.Delta,
                                           MarkerMode.Noise,
                                           MarkerMode.Off
                                       };
            factory.RegisterMarkerModeKey("MarkerMode", markerModeValues, MarkerMode.Off, MarkerMode.Delta);
            
            // The marker table hook runs after the X and mode keys and before the MarkerY creator
            // is added.
            RegisterMarkerTableKey(factory);

            // Creates each marker's MarkerY value with the amplitude label and dBm units.
            // SetupMarkerYWithTraceUnits can later change the units and converter when the
            // marker's trace changes.
            Func<int, ParamValue> func = new Func<int, ParamValue>((markerNumber) =>
                {
                    var markerY = new NumericParamValue(Data.SafeGet<ISwitchableParameterArray>("MarkerY")[markerNumber], "MarkerY", true) { LabelFunc = SoftpanelResources.Methods.MarkerAmplitude };
                    markerY.Units = Units.ParseWithoutSemantics(UnitTerminations.DbmTermination);
                    return markerY;
                });
            factory.ParamValueCreators.Add(func);
            // "ZeroDeltaAction" is also registered by the peak search factory as its delta reset
            // key, so both panels drive the same action.
            factory.RegisterZeroDeltaKey("ZeroDeltaAction");
            factory.RegisterAllMarkerOffKey("AllOffAction");
            return factory;
        }

        /// <summary>
        /// Empty hook that derived classes override to add marker table keys to the settings
        /// factory.
        /// </summary>
        protected virtual void RegisterMarkerTableKey(MarkerSettingsPanelFactory markerSettingsFactory)
        {
            
        }

        private MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory()
        {
            var factory = new MarkerPropertiesPanelFactory(Measurement.DataDictionary);
            var mkrXConverter = new MarkerXValueConverter(Data.SafeGet<ITimeFreqParameterArray>("MarkerX"), Data.SafeGet<IIntParameter>("SelectedMarker"));
            factory.RegisterMarkerXKey("MarkerX", null, null, mkrXConverter);
            factory.RegisterReferenceMarkerKey("MarkerRef");
            factory.RegisterMarkerLinesKey("MarkerLines");
            // Marker trace keys go through a virtual method so a measurement can offer a different
            // trace list. They are registered before the auto-initialize key.
            RegisterMarkerTraceKeys(factory);
            factory.RegisterAutoInitializeKey("MarkerTraceAuto");
            return factory;
        }

        /// <summary>
        /// Offers seven marker trace choices under "MarkerTraceNum", the same parameter array that
        /// AddMarkerHardkeyPanel watches to switch marker units.
        /// </summary>
        protected virtual void RegisterMarkerTraceKeys(MarkerPropertiesPanelFactory markerPropertiesFactory)
        {
            var availableMarkerTraces = new List<Object>
                                                          {

                                                              Agilent.SA.Measurements.ADemod.MarkerTrace.RfSpecDemodWfm,
                                                              Agilent.SA.Measurements.ADemod.MarkerTrace.FreqErr,
                                                              Agilent.SA.Measurements.ADemod.MarkerTrace.PhErr,
                                                              Agilent.SA.Measurements.ADemod.MarkerTrace.RmsPhErr,
                                                              Agilent.SA.Measurements.ADemod.MarkerTrace.SinadRms,
                                                              Agilent.SA.Measurements.ADemod.MarkerTrace.ThdRms,
                                                              Agilent.SA.Measurements.ADemod.MarkerTrace.Deviation
                                                          };

            markerPropertiesFactory.RegisterMarkerTraceKey("MarkerTraceNum", availableMarkerTraces);
        }

        private MarkerPeakSearchPanelFactory CreateMarkerPeakSearchFactory()
        {
            var factory = new MarkerPeakSearchPanelFactory(Measurement.DataDictionary);
            var mkrXConverter = new MarkerXValueConverter(Data.SafeGet<ITimeFreqParameterArray>("MarkerX"), Data.SafeGet<IIntParameter>("SelectedMarker"));
            factory.RegisterMarkerXKey("MarkerX", null, null, mkrXConverter);
            factory.RegisterPeakSearchKey("m_maxPeakSearch");
            factory.RegisterNextPeakKey("m_nextPeakSearch");
            factory.RegisterMinimumPeakKey("m_minPeakSearch");
            factory.RegisterPeakToPeakSearchKey("m_peakToPeakSearch");
            factory.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");
            // "m_mkrToCF" is also registered by the MarkerTo factory, so both panels trigger the
            // same marker-to-center-frequency action.
            factory.RegisterMarkerToCfKey("m_mkrToCF");
            return factory;
        }

        private MarkerToPanelFactory CreateMarkerToFactory()
        {
            var factory = new MarkerToPanelFactory(Measurement.DataDictionary, null);
            var mkrXConverter = new MarkerXValueConverter(Data.SafeGet<ITimeFreqParameterArray>("MarkerX"), Data.SafeGet<IIntParameter>("SelectedMarker"));
            factory.RegisterMarkerXKey("MarkerX", null, null, mkrXConverter);
            factory.RegisterMarkerToCfKey("m_mkrToCF");
            return factory;
        }

        /// <summary>
        /// Returns the measurement's own save view model on a child locator with the given name.
        /// The false argument is passed unchanged to its constructor.
        /// </summary>
        protected override Xsa.Presentation.SaveRecall.SaveViewModel CreateSaveViewModel(string childName)
        {
            return new ADemodSaveViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, false);
        }

        /// <summary>
        /// Returns the matching recall view model, built the same way as the save view model.
        /// </summary>
        protected override Xsa.Presentation.SaveRecall.RecallViewModel CreateRecallViewModel(string childName)
        {
            return new ADemodRecallViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, false);
        }
    }
}
