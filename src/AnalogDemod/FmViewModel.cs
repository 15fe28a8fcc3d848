/*
 * Builds the presentation layer of an FM analog demodulation measurement. Initialization creates
 * the view data, hardkey panels, measurement bar and block diagram, and then the result view
 * models and the layouts that combine them. Each result view model is created once and shared
 * among the Quad, dual and triple layouts, so one trace instance appears in several views. Two
 * linked dependency values keep the ActiveViewName string and the MarkerTableState flag in step,
 * switching each plain layout to its marker-table twin and back. The remaining overrides give the
 * base class this measurement's window numbers, marker units, marker keys and save/recall view
 * models.
 */
using System;
using System.Collections.Generic;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Dsp;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.ADemod;

using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Xsa.Presentation.SaveRecall;

namespace Xsa.Presentation.AnalogDemod
{
	public class FmViewModel : ADemodMeasBaseViewModel
	{
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="meas">The actual class instance for the Measure class component.</param>
        /// <param name="parent">Parent view model. For Measurements this should point to the Window view model.</param>
        /// <param name="locator">Navigator.</param>
        /// <param name="serviceContext">Service context.</param>
        public FmViewModel(IMeasurementEx meas, IViewModel parent, Locator locator,
            ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // Do not execute Initialize if the measurement was derived into another measurement.
            if (GetType() == typeof(FmViewModel))
            {
                // A base constructor body runs before any derived constructor body, so a subclass
                // would be initialized before its own fields were set; the exact-type check leaves
                // initialization to the subclass and keeps it from running twice.
                Initialize();
            }
        }


        /// <summary>
        /// Initializes any objects which require the class instance be constructed before calling initialize.
        /// This ensures that the virtual tables have been completely generated.
        /// </summary>
        protected void Initialize()
        {
            // Base initialization runs first so that Data, Measurement and the marker settings
            // factory used below are ready.
            base.Initialize();

            // Every view and panel built next takes ViewData, so it must exist before the Add
            // calls; the second argument is passed as null.
            ViewData = new FmMeasViewData(Measurement, null, ServiceContext);

            AddViews();
            AddHardkeyPanels();
            AddMeasBar();

            AddBlockDiagram();

            // Fetched once and captured by each modifier below, so all twelve share the same
            // parameter instance.
            var activeViewName = Data.SafeGet<IStringParameter>("ActiveViewName");

            // Covers marker slots 0 to 11; each slot's marker-table view parameter becomes
            // read-only whenever the active view is the Quad layout and editable otherwise.
            for (int markerSlotIndex = 0; markerSlotIndex < 12; markerSlotIndex++)
            {
                ParamValue tableViewParam = _markerSettingsFactory.GetMarkerTableViewParameter(markerSlotIndex);

                // The modifier takes activeViewName as its dependency, so this delegate runs again
                // each time the view name changes, not only here.
                Action<ParamValue> assignReadOnly =
                    delegate(ParamValue param) { param.IsReadOnly = activeViewName.Value == "Quad"; };

                // Example: with ActiveViewName "Quad" each slot's parameter gets IsReadOnly true;
                // switching to "RF Spectrum" re-evaluates it to false.
                tableViewParam.Modifier = new ValueModifier<ParamValue>(assignReadOnly, activeViewName);
            }

            // Runs last, after the views, layouts and dependencies exist, so the recalled state
            // has objects to apply to.
            RecallUserViewState();
        }

        /// <summary>
        /// Override creation of this IViewModel type, to use the Analog Demod demod trace \ detector
        /// hardkey panel view model.
        /// </summary>
        protected override void AddTraceHardkeyPanel()
        {
            // Replaces the base trace panel with the demod trace/detector panel, located under the
            // "Trace" child of this view's locator.
            AddChild(
                new ADemodTraceDetectorHardkeyPanelViewModel(Measurement, this,
                                                             ViewLocator.CreateChild("Trace"),
                                                             ServiceContext),
                true, false);
        }

        /// <summary>
        /// Override creation of this IViewModel type, to use the Analog Demod sweep hardkey panel view model.
        /// </summary>
        protected override void AddSweepHardkeyPanel()
        {
            // The sweep's ValuesInfo carries extra objects by string key; the X-scale panel and
            // the callback are stored there under these keys before the sweep panel is created.
            ValuesInfo sweepValuesInfo = ViewData.Sweep.ValuesInfo;
            SettingsPanelViewModelEx sweepXScaleVM =
                new SweepXScalePanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("XScale"),
                    ServiceContext);
            sweepValuesInfo.ViewModels.Add("SweepXScaleVM", sweepXScaleVM);
            // The callback is stored as an Action taking the newly selected result view model,
            // which it uses to decide which X-scale parameters to show.
            sweepValuesInfo.Callbacks.Add("ResultSetOrResultChanged",
                                          new Action<IViewModel>(OnXScaleResultSetOrResultChanged));

            // Created after the ValuesInfo entries above are in place, from the same
            // ViewData.Sweep.
            AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep, this,
                ViewLocator.CreateChild("Sweep"), ServiceContext));
        }

        /// <summary>
        /// Looks up the four X-scale entries of the sweep data, then binds them to the selected
        /// trace's own parameters or hides them. Only the RF envelope and raw demod waveform traces
        /// have X scaling here; the parameter suffix matches the window number set in
        /// UpadteDataDictionaryParameters.
        /// </summary>
        private void OnXScaleResultSetOrResultChanged(IViewModel viewModel)
        {
            var xScaleRef = ViewData.Sweep.SafeGetValue<ParamValue>("XScaleRef");
            var xScalePerDiv = ViewData.Sweep.SafeGetValue<ParamValue>("XScalePerDiv");
            var xScaleRefPos = ViewData.Sweep.SafeGetValue<ParamValue>("XScaleRefPos");
            var xAxisCoupled = ViewData.Sweep.SafeGetValue<ParamValue>("XAxisCoupled");

            // When a dual horizontal layout is selected, the method returns before touching the
            // entries, so visibility and bindings stay as the last trace left them.
            var dualHorizontalResultViewModel = viewModel as DualHorizontalResultViewModel;
            if (dualHorizontalResultViewModel != null)
            {
                return;
            }

            var rfEnvelopeTraceViewModel = viewModel as RfEnvelopeTraceViewModel;
            var rawDemodWaveformTraceViewModel = viewModel as RawDemodWaveformTraceViewModel;

            // Example: selecting the RF envelope trace shows all four entries and binds them to
            // XReferenceLevel4, XScalePerDiv4 and XReferencePosition4; XAxisCoupled is the same
            // parameter for both traces.
            if (rfEnvelopeTraceViewModel != null)
            {
                xScaleRef.IsVisible = true;
                xScalePerDiv.IsVisible = true;
                xScaleRefPos.IsVisible = true;
                xAxisCoupled.IsVisible = true;
                xScaleRef.SafeSwapParam<ITimeParameter>(Data, "XReferenceLevel4", null);
                xScalePerDiv.SafeSwapParam<ITimeParameter>(Data, "XScalePerDiv4", null);
                xScaleRefPos.SafeSwapParam<IEnumParameter>(Data, "XReferencePosition4", null);
                xAxisCoupled.SafeSwapParam<IBooleanParameter>(Data, "XAxisCoupled", null);
            }
            else if (rawDemodWaveformTraceViewModel != null)
            {
                xScaleRef.IsVisible = true;
                xScalePerDiv.IsVisible = true;
                xScaleRefPos.IsVisible = true;
                xAxisCoupled.IsVisible = true;
                xScaleRef.SafeSwapParam<ITimeParameter>(Data, "XReferenceLevel5", null);
                xScalePerDiv.SafeSwapParam<ITimeParameter>(Data, "XScalePerDiv5", null);
                xScaleRefPos.SafeSwapParam<IEnumParameter>(Data, "XReferencePosition5", null);
                xAxisCoupled.SafeSwapParam<IBooleanParameter>(Data, "XAxisCoupled", null);
            }
            else
            {
                // Any other result, such as a spectrum trace or a metrics table, hides the entries
                // and leaves their bindings unchanged.
                xScaleRef.IsVisible = false;
                xScalePerDiv.IsVisible = false;
                xScaleRefPos.IsVisible = false;
                xAxisCoupled.IsVisible = false;
            }
        }

        /// <summary>
        /// Creates all the view model instances which can be shown in the main display. This list is navigated with the Views menu
        /// and only one can be visible at a time.
        /// </summary>
        protected override void AddViews()
        {
            // KeyMap pairs a key the trace view model reads with a data parameter name; the scale
            // keys point at the suffix-1 parameters, matching window 1 for the RF spectrum.
            var rfSpectrumValuesInfo = new ValuesInfo();
            rfSpectrumValuesInfo.KeyMap.Add("ViewCenterFreq", "Center Frequency");
            rfSpectrumValuesInfo.KeyMap.Add("ViewSpan", "Span");
            rfSpectrumValuesInfo.KeyMap.Add("Rbw", "Resolution Band Width");
            rfSpectrumValuesInfo.KeyMap.Add("RbwMode", "Resolution Bandwidth Auto");
            rfSpectrumValuesInfo.KeyMap.Add("ReferenceLevel", "ReferenceLevel1");
            rfSpectrumValuesInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv1");
            rfSpectrumValuesInfo.KeyMap.Add("YRefPosition", "YReferencePosition1");

            _rfSpectrumTraceVm = new RfSpectrumTraceViewModel(ViewData, rfSpectrumValuesInfo, this, ViewLocator.CreateChild("RfSpectrumTraceResult"),
                ServiceContext);
           
            _demodWfmTraceVm = new DemodWaveformTraceViewModel(ViewData, this, ViewLocator.CreateChild("DemodWaveformTraceResult"),
                ServiceContext, SoftpanelResources.DemodWaveform, "Demod Waveform",
                SoftpanelResources.Methods.DemodWaveform, 2, 1);

            // Same keys as the RF spectrum map, but pointing at the suffix-3 parameters that
            // belong to window 3.
            var afSpectrumValuesInfo = new ValuesInfo();
            afSpectrumValuesInfo.KeyMap.Add("AFResBWAuto", "AFResBWAuto");
            afSpectrumValuesInfo.KeyMap.Add("ReferenceLevel", "ReferenceLevel3");
            afSpectrumValuesInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv3");
            afSpectrumValuesInfo.KeyMap.Add("YRefPosition", "YReferencePosition3");
            afSpectrumValuesInfo.KeyMap.Add("YScaleType", "AF Spectrum Y Scale Type");
            _afSpectrumTraceVm = new AfSpectrumTraceViewModel(ViewData, afSpectrumValuesInfo, this, ViewLocator.CreateChild("AfSpectrumTraceResult"),
                ServiceContext, SoftpanelResources.AFSpectrum, "AF Spectrum",
                SoftpanelResources.Methods.AFSpectrum, 3, 5);

            _metricsResultVm = new ADemodMetricsViewModel(ViewData, this, ViewLocator.CreateChild("MetricsResult"),
                ServiceContext, SoftpanelResources.ResultTable, SoftpanelResources.Methods.ResultTable, 5);

            _miniMetricsResultVm = new ADemodMetricsMiniViewModel(ViewData, this, ViewLocator.CreateChild("MiniMetricsResult"),
                ServiceContext, SoftpanelResources.Metrics, SoftpanelResources.Methods.Metrics, 4);
            // The marker table reads marker data through an ADemodMarkerAdapter wrapping the same
            // ViewData.
            _markerTableVm = new SimpleMarkerTableViewModel(new ADemodMarkerAdapter(ViewData), ViewData, null, this, ViewLocator.CreateChild("MarkerTable"), ServiceContext);
            if (_markerTableVm != null)
            {
                _markerTableVm.UpdateWindowTitle(SoftpanelResources.MarkerTable, SoftpanelResources.Methods.MarkerTable);
                _markerTableVm.UpdateResultNumber(6);
            }

            var rfEnvelopeTraceVm = new RfEnvelopeTraceViewModel(ViewData, this, ViewLocator.CreateChild("RfEnvelopeTraceResult"),
                ServiceContext);
            var rawDemodWaveformTraceVm = new RawDemodWaveformTraceViewModel(ViewData, this, ViewLocator.CreateChild("RawDemodWfmTraceResult"),
                ServiceContext);
            // All eight result view models become children here; the layouts below only reference
            // these same instances, so one trace shows in several layouts.
            AddChild(_rfSpectrumTraceVm);
            AddChild(_demodWfmTraceVm);
            AddChild(_afSpectrumTraceVm);
            AddChild(rfEnvelopeTraceVm);
            AddChild(rawDemodWaveformTraceVm);
            AddChild(_miniMetricsResultVm);
            AddChild(_metricsResultVm);
            AddChild(_markerTableVm);

            // Result numbers are set after the children are added; the full metrics table is 7 and
            // the mini metrics 6.
            if (_metricsResultVm != null)
            {
                _metricsResultVm.UpdateResultNumber(7);
            }

            if (_miniMetricsResultVm != null)
            {
                _miniMetricsResultVm.UpdateResultNumber(6);
            }

            // The marker table, numbered 6 right after construction, is numbered 8 here.
            if (_markerTableVm != null)
            {
                _markerTableVm.UpdateResultNumber(8);
            }

            // The Quad layout shows four results at once, using the mini metrics instead of the
            // full table.
            var quadResult = new QuadResultViewModel(ViewData, this, ViewLocator.CreateChild("QuadView"),
                    ServiceContext);
            // Each layout name is also a value of ActiveViewName tested in AddDependencies, so
            // names here and case labels there must match exactly.
            quadResult.SetName("Quad");
            quadResult.SetResults(new List<ResultViewModelEx>()
            {
                _rfSpectrumTraceVm,
                _demodWfmTraceVm,
                _afSpectrumTraceVm,
                _miniMetricsResultVm
            });
            AddResultView(quadResult);

            var rfSpectrumResult = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("RfSpectrum"),
                ServiceContext);
            // The two fractions add up to 1.00, one for each of the two results in the list below.
            rfSpectrumResult.SetSize(0.63, 0.37);
            rfSpectrumResult.SetName("RF Spectrum");
            rfSpectrumResult.SetResults(new List<ResultViewModelEx>()
            {
                _rfSpectrumTraceVm,
                _metricsResultVm
            });
            
            AddResultView(rfSpectrumResult);
            
            var demodWaveformResult = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("DemodWaveform"),
                ServiceContext);
            demodWaveformResult.SetSize(0.63, 0.37);
            demodWaveformResult.SetName("Demod Waveform");
            demodWaveformResult.SetResults(new List<ResultViewModelEx>()
            {
                _demodWfmTraceVm,
                _metricsResultVm
            });
            AddResultView(demodWaveformResult);

            var afSpectrumResult = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("AfSpectrum"),
                ServiceContext);
            afSpectrumResult.SetSize(0.63, 0.37);
            afSpectrumResult.SetName("AF Spectrum");
            afSpectrumResult.SetResults(new List<ResultViewModelEx>()
            {
                _afSpectrumTraceVm,
                _metricsResultVm
            });
            AddResultView(afSpectrumResult);

            var rfSpectrumMarkerTableResult = new TriHorizontalResultViewModel(ViewData, this,
                ViewLocator.CreateChild("RfSpectrumMarkerTable"), ServiceContext);
            // Three fractions adding up to 1.00 for the three results listed below, with the
            // marker table first in each marker-table layout.
            rfSpectrumMarkerTableResult.SetSize(0.40, 0.36, 0.24);
            rfSpectrumMarkerTableResult.SetName("RfSpectrumMarkerTable");
            rfSpectrumMarkerTableResult.SetResults(new List<ResultViewModelEx>()
            {
                _markerTableVm,
                _rfSpectrumTraceVm,
                _metricsResultVm
            });
            AddResultView(rfSpectrumMarkerTableResult);

            var demodWfmMarkerTableResult = new TriHorizontalResultViewModel(ViewData, this,
                ViewLocator.CreateChild("DemodWfmMarkerTable"), ServiceContext);
            demodWfmMarkerTableResult.SetSize(0.40, 0.36, 0.24);
            demodWfmMarkerTableResult.SetName("DemodWfmMarkerTable");
            demodWfmMarkerTableResult.SetResults(new List<ResultViewModelEx>()
            {
                _markerTableVm,
                _demodWfmTraceVm,
                _metricsResultVm
            });
            AddResultView(demodWfmMarkerTableResult);

            var afSpectrumMarkerTableResult = new TriHorizontalResultViewModel(ViewData, this,
                ViewLocator.CreateChild("AfSpectrumMarkerTable"), ServiceContext);
            afSpectrumMarkerTableResult.SetSize(0.40, 0.36, 0.24);
            afSpectrumMarkerTableResult.SetName("AfSpectrumMarkerTable");
            afSpectrumMarkerTableResult.SetResults(new List<ResultViewModelEx>()
            {
                _markerTableVm,
                _afSpectrumTraceVm,
                _metricsResultVm
            });
            AddResultView(afSpectrumMarkerTableResult);

            var transientAnalysisResult = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("TransientAnalysis"), ServiceContext);
            // The two transient traces get equal halves; this layout has no metrics table.
            transientAnalysisResult.SetSize(0.50, 0.50);
            transientAnalysisResult.SetName("Transient Analysis");
            transientAnalysisResult.SetResults(new List<ResultViewModelEx>()
            {
                rfEnvelopeTraceVm,
                rawDemodWaveformTraceVm,
            });
            AddResultView(transientAnalysisResult);

            var transientAnalysisMarkerTableResult = new TriHorizontalResultViewModel(ViewData, this,
                ViewLocator.CreateChild("TransientAnalysisMarkerTable"), ServiceContext);
            // 0.38 + 0.38 + 0.24 = 1.00, for the marker table and the two transient traces.
            transientAnalysisMarkerTableResult.SetSize(0.38, 0.38, 0.24);
            transientAnalysisMarkerTableResult.SetName("TransientAnalysisMarkerTable");
            transientAnalysisMarkerTableResult.SetResults(new List<ResultViewModelEx>()
            {
                _markerTableVm,
                rfEnvelopeTraceVm,
                rawDemodWaveformTraceVm,
            });
            AddResultView(transientAnalysisMarkerTableResult);
            
            // Called at the end of AddViews, after every layout whose name the dependencies test
            // has been added.
            AddDependencies();
            
            Dictionary<object, string> viewGlobalTiUrlMap = new Dictionary<object, string>
            {
                { ADemodViews.Quad,                  "Quad" },
                { ADemodViews.RfSpectrum,            "RF Spectrum" },
                { ADemodViews.DemodWaveform,         "Demod Waveform" },
                { ADemodViews.AfSpectrum,            "AF Spectrum" },
                { ADemodViews.TransientAnalysis,     "Transient Analysis" },
            };
        }

        /// <summary>
        /// Keeps all the results sorted by result number. This function must be overriden for measurements that don't have a default order.
        /// </summary>
        protected override void AddResultByOrder()
        {
            // default sorted results is used.(DefaultValue)
        }

        /// <summary>
        /// AddDependencies
        /// </summary>
        protected override void AddDependencies()
        {
            // Both parameters are fetched once and captured by the two actions below, which read
            // and write each other's values.
            var markerTableState = Data.SafeGet<IBooleanParameter>("MarkerTableState");
            var activeViewName = Data.SafeGet<IStringParameter>("ActiveViewName");

            // Derives MarkerTableState from the active view: a plain layout turns the flag off,
            // its marker-table twin turns it on, and any other name leaves it unchanged.
            AddValue(new DependencyValue(
                Data,
                "ActiveViewNameDependency",
                active: true,
                dependencies: activeViewName)
            {
                ChangedAction = () =>
                {
                    switch (activeViewName.Value)
                    {
                        case "Quad":
                        case "RF Spectrum":
                        case "Demod Waveform":
                        case "AF Spectrum":
                        case "Transient Analysis":
                            markerTableState.Value = false;
                            break;
                        case "RfSpectrumMarkerTable":
                        case "DemodWfmMarkerTable":
                        case "AfSpectrumMarkerTable":
                        case "TransientAnalysisMarkerTable":
                            markerTableState.Value = true;
                            break;
                    }
                }
            });

            // The reverse link: changing MarkerTableState moves the display to the matching twin
            // layout, setting both the measurement's ActiveViewInfo and ActiveViewName.
            AddValue(new DependencyValue(
                Data,
                "MarkerTableViewDependency",
                active: true,
                dependencies: markerTableState)
            {
                ChangedAction = () =>
                {
                    var measInfo = Measurement.MeasurementInfo;
                    // Example: on "RF Spectrum" turning the table on selects ViewInfos[5] and
                    // "RfSpectrumMarkerTable"; the first action then computes true, the value
                    // already set, so the two actions agree.
                    if (markerTableState.Value)
                    {
                        // "Quad" has no case here, so turning the table on in the Quad layout
                        // leaves the view as it is.
                        switch (activeViewName.Value)
                        {
                            case "RF Spectrum":
                                measInfo.ActiveViewInfo = measInfo.ViewInfos[5];
                                activeViewName.Value = "RfSpectrumMarkerTable";
                                break;
                            case "Demod Waveform":
                                measInfo.ActiveViewInfo = measInfo.ViewInfos[6];
                                activeViewName.Value = "DemodWfmMarkerTable";
                                break;
                            case "AF Spectrum":
                                measInfo.ActiveViewInfo = measInfo.ViewInfos[7];
                                activeViewName.Value = "AfSpectrumMarkerTable";
                                break;
                            case "Transient Analysis":
                                measInfo.ActiveViewInfo = measInfo.ViewInfos[8];
                                activeViewName.Value = "TransientAnalysisMarkerTable";
                                break;
                        }
                    }
                    else
                    {
                        // Turning the table off maps each twin back, for example
                        // "DemodWfmMarkerTable" to ViewInfos[2] and "Demod Waveform"; a plain view
                        // name matches no case and stays.
                        switch (activeViewName.Value)
                        {
                            case "RfSpectrumMarkerTable":
                                measInfo.ActiveViewInfo = measInfo.ViewInfos[1];
                                activeViewName.Value = "RF Spectrum";
                                break;
                            case "DemodWfmMarkerTable":
                                measInfo.ActiveViewInfo = measInfo.ViewInfos[2];
                                activeViewName.Value = "Demod Waveform";
                                break;
                            case "AfSpectrumMarkerTable":
                                measInfo.ActiveViewInfo = measInfo.ViewInfos[3];
                                activeViewName.Value = "AF Spectrum";
                                break;
                            case "TransientAnalysisMarkerTable":
                                measInfo.ActiveViewInfo = measInfo.ViewInfos[4];
                                activeViewName.Value = "Transient Analysis";
                                break;
                        }
                    }
                    
                }

            }); }

        /// <summary>
        /// When result or result set is changed, update corresponding dictionary parameter
        /// </summary>
        /// <param name="e">SelectionChange information changed</param>
        protected override void UpadteDataDictionaryParameters(SelectionChangeInfo e)
        {
            // With no selected result the method does nothing, and CurrentWindow keeps its
            // previous value.
            var resultViewModel = NavigationService.SelectedResult;
            if (resultViewModel != null)
            {
                // Each trace type maps to a fixed window number; the marker table and the layouts
                // match no branch and leave CurrentWindow unchanged.
                var currentWindow = Data.SafeGet<IIntParameter>("CurrentWindow");
                if (resultViewModel is RfSpectrumTraceViewModel)
                {
                    currentWindow.Value = 1;
                }
                else if (resultViewModel is DemodWaveformTraceViewModel)
                {
                    currentWindow.Value = 2;
                }
                else if (resultViewModel is AfSpectrumTraceViewModel)
                {
                    currentWindow.Value = 3;
                }
                else if (resultViewModel is RfEnvelopeTraceViewModel)
                {
                    currentWindow.Value = 4;
                }
                else if (resultViewModel is RawDemodWaveformTraceViewModel)
                {
                    currentWindow.Value = 5;
                }
                else if (resultViewModel is ADemodMetricsMiniViewModel || resultViewModel is ADemodMetricsViewModel)
                {
                    currentWindow.Value = 6;
                }
            }
        }

        /// <summary>
        /// Register measurement specific Marker table key.
        /// </summary>
        /// <param name="markerSettingsFactory">Marker settings factory object.</param>
        protected override void RegisterMarkerTableKey(MarkerSettingsPanelFactory markerSettingsFactory)
        {
            // Registers the same MarkerTableState parameter that AddDependencies uses to switch
            // between plain and marker-table layouts.
            markerSettingsFactory.RegisterMarkerTableKey("MarkerTableState");
        }

        /// <summary>
        /// Register measurement specific Marker trace key.
        /// </summary>
        /// <param name="markerPropertiesFactory">Marker Properties factory object.</param>
        protected override void RegisterMarkerTraceKeys(MarkerPropertiesPanelFactory markerPropertiesFactory)
        {
            // Nine trace choices, four of them the Quad layout's own traces, are offered under the
            // MarkerTraceNum key.
            var enumValues = new List<object>
                {
                    MarkerTrace.RfSpectrum,
                    MarkerTrace.AfSpectrum,
                    MarkerTrace.RfEnvelope,
                    MarkerTrace.DemodWaveform,
                    MarkerTrace.RawDemodWaveform,
                    MarkerTrace.QuadRfSpectrum,
                    MarkerTrace.QuadAfSpectrum,
                    MarkerTrace.QuadDemodWaveform,
                    MarkerTrace.QuadRawDemodWaveform
                };
            markerPropertiesFactory.RegisterMarkerTraceKey("MarkerTraceNum", enumValues, false, false);
        }

        /// <summary>
        /// Get the Marker X units for measurement specific ranges.
        /// </summary>
        /// <param name="index">Index of trace.</param>
        /// <returns>Returns Marker X unit type.</returns>
        protected override Units GetMarkerXUnit(int index)
        {
            // Only trace indices 0 and 5 use frequency on the marker X axis; every other index,
            // for example 3, uses time.
            return index == 0 || index == 5
                ? UnitTerminations.FrequencyUnits
                : UnitTerminations.TimeUnits;
        }

        /// <summary>
        /// Get the Marker Y units for measurement specific ranges.
        /// </summary>
        /// <param name="index">Index of trace.</param>
        /// <returns>Returns Marker Y unit type.</returns>
        protected override Units GetMarkerYUnit(int index)
        {
            // Index 0 reads out in amplitude units, index 5 in a unit chosen by the current AF
            // spectrum setting, and any other index in frequency units.
            switch (index)
            {
                case 0:
                    return UnitTerminations.AmplitudeUnits;
                case 5:
                    return GetAfSpectrumTraceUnit();
                default:
                    return UnitTerminations.FrequencyUnits;
            }
        }

        /// <summary>
        /// Return Unit of AF Spectrum trace, depend on current status
        /// </summary>
        /// <returns>Unit based on AF Spectrum line plot type.</returns>
        private Units GetAfSpectrumTraceUnit()
        {
            // Read each time it is called, so the marker Y unit follows changes to
            // AfSpectrumUnitFM without any stored state.
            var enumSpectrumUnitFM = Data.SafeGet<IEnumParameter>("AfSpectrumUnitFM");
            // When the value equals Tsl the unit is dB per hertz; any other value gives frequency
            // units.
            return enumSpectrumUnitFM.Value.Equals(AfSpectrumUnitFM.Tsl) ?
                    UnitTerminations.DbHzUnits : UnitTerminations.FrequencyUnits;
        }

        /// <summary>
        /// Create Save View Model
        /// </summary>
        /// <param name="childName">This view model's child name</param>
        /// <returns></returns>
        protected override Xsa.Presentation.SaveRecall.SaveViewModel CreateSaveViewModel(string childName)
        {
            // The save view model works on the same ViewData and is placed under the caller-given
            // child name of this view's locator.
            return new ADemodSaveViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, true);
        }

        /// <summary>
        /// Create Recall View Model
        /// </summary>
        /// <param name="childName">This view model's child name</param>
        /// <returns></returns>
        protected override Xsa.Presentation.SaveRecall.RecallViewModel CreateRecallViewModel(string childName)
        {
            // Built the same way as the save view model, on the shared ViewData and a child
            // locator named by the caller.
            return new ADemodRecallViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, true);
        }
	}
}
