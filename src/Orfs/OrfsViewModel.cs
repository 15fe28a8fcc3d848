/*
 * Builds the view model for an ORFS measurement. On construction it creates the view data from the
 * measurement and a key-mapping table. It then attaches as children the hardkey panels, the result
 * view models, the result layouts, a measurement bar and a block diagram. The multi-offset,
 * single-offset, swept and carrier-info result view models are stored in fields so that several
 * layouts can share them. Each marker gets modifiers that enable marker traces by MeasMethod and
 * that relabel, re-unit and lock its X value according to marker mode, marker trace and
 * MeasMethod.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.GpsaEngine;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.XFramework;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Xsa.Presentation.Utils;

namespace Xsa.Presentation.Orfs
{
	/// <summary>
	/// Class OrfsViewModel.
	/// </summary>
	public class OrfsViewModel : MeasurementViewModelBaseEx
	{
		/// <summary>
		/// Created in AddResultViews before any layout that references them, so SetResults never
		/// receives an unset field.
		/// </summary>
		private ResultViewModelEx _multiOffsetMetricsViewModel;
		private ResultViewModelEx _singleOffsetTraceViewModel;
		private ResultViewModelEx _singleOffsetMetricsViewModel;

		private ResultViewModelEx _sweptTraceViewModel;
		private ResultViewModelEx _sweptMetricsViewModel;

		/// <summary>
		/// The same carrier-info instance is shared by the multi-offset, single-offset and swept
		/// carrier-info layouts.
		/// </summary>
		private ResultViewModelEx _carrierInfoMetricsViewModel;

		/// <summary>
		/// Initializes a new instance of the <see cref="OrfsViewModel"/> class.
		/// </summary>
		/// <param name="measurement">The measurement.</param>
		/// <param name="parent">The parent.</param>
		/// <param name="locator">The locator.</param>
		/// <param name="serviceContext">The service context.</param>
		public OrfsViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
			: base(measurement, parent, locator, serviceContext)
        {
            // A base constructor body runs before the derived constructor body, so initializing
            // here for a subclass would happen before the subclass's own fields are set. The call
            // is therefore made only when the runtime type is exactly OrfsViewModel.
            if (GetType() == typeof(OrfsViewModel))
            {
                Initialize();
            }
		}

		/// <summary>
		/// Initialize this instance.
		/// </summary>
		protected void Initialize()
        {
            // base.Initialize runs first, then ViewData is assigned, because every panel and
            // result view added below reads ViewData or one of its sections.
            base.Initialize();

            // The five-argument TimeSpan takes days, hours, minutes, seconds and milliseconds, so
            // Interval is 25 ms.
            this.Interval = new TimeSpan(0, 0, 0, 0, 25);

            // InitializeValuesInfo is evaluated before the assignment, so ViewData still holds its
            // earlier value while that method runs.
            this.ViewData = new OrfsViewData(this.Measurement, InitializeValuesInfo(), ServiceContext).GetInitialized();

            // Order matters only where later steps read what earlier ones stored: the panel
            // builders put sub-panel view models into ViewData section ValuesInfo before
            // constructing their panels.
            AddHardkeyPanels();
            AddResultViews();
            AddMeasBar();
            AddBlockDiagram();
		}

		/// <summary>
		/// Builds the ValuesInfo that drives OrfsViewData. KeyMap maps a view key to a measurement
		/// data key, and ExcludeKeys drops keys from the view. EnumTypeLists restricts the choices
		/// of an enum key, MiscItems carries flags and unit lists, and ViewModels supplies embedded
		/// view models. Each key is added once per table.
		/// </summary>
		private ValuesInfo InitializeValuesInfo()
        {
			var mapper = new ValuesInfo();
            mapper.MiscItems.Add("UsingExtGainBtsMs", true);
            // Excluded keys are left out of this measurement's view data, even where a shared
            // panel would normally show them.
            mapper.ExcludeKeys.Add("Average Mode");
            mapper.ExcludeKeys.Add("IFGain");
            mapper.ExcludeKeys.Add("IFGainAuto");
            mapper.ExcludeKeys.Add("CarrierBandpassFilter");
            mapper.KeyMap.Add("Average Number", "OrfsAverageNumber");
            mapper.KeyMap.Add("Average State", "OrfsAverageState");
            mapper.KeyMap.Add("SweepMeasure", "Continuous Mode");
            // Restart and Pause are mapped to null rather than to a parameter name.
            mapper.KeyMap.Add("Restart", null);
            mapper.KeyMap.Add("Pause", null);

            // X-Scale softpanel
			mapper.KeyMap.Add("XScaleRef", "XRefValueSpectrum");
			mapper.KeyMap.Add("XScalePerDiv", "XScalePerDivSpectrum");
			mapper.KeyMap.Add("XScaleRefPos", "XRefPosSpectrum");
			mapper.KeyMap.Add("XScaleAuto", "XAutoScaleSpectrum");

            // Y-Scale softpanel
            mapper.KeyMap.Add("ReferenceLevel", "YRefValue");
            mapper.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            mapper.KeyMap.Add("YRefPosition", "YRefPosition");
            mapper.KeyMap.Add("YAutoScaling", "YAutoScaleSpectrum");
            // The defaults are added after the explicit Y-scale entries above.
            AmplitudePanelUtils.AddDefaultKeyMap(mapper, this.Measurement.DataDictionary, true);
            var yRefPositionEntries = AmplitudePanelUtils.ConstructYRefPositionEntries();
            mapper.EnumTypeLists.Add("YRefPosition", yRefPositionEntries);

			// Restricts the mechanical attenuation step to the 10 dB and 5 dB members, listed in
			// that order.
			mapper.EnumTypeLists.Add("MechanicalAttenStepEnum", new List<object> { MechAttenStep.Step10dB, MechAttenStep.Step5dB });

            // updates units for the Xscale softkeys
            mapper.MiscItems.Add("XScaleRef", UnitTerminations.FrequencyTerminations);
            mapper.MiscItems.Add("XScalePerDiv", UnitTerminations.FrequencyTerminations);
            mapper.KeyMap.Add("CenterFrequency", "Center Frequency");

            // Making sure GssmBurstAnnotation gets displayed
            mapper.VisibleState.Add("GsmBurstSyncAnnotationKey", true);

            // This is a separate swept trace instance from _sweptTraceViewModel, though both get
            // ResultNumber 4. It is embedded under "Graph" with its dropdown menu hidden.
            var sweptTraceViewModel = this.CreateSweptTraceViewModel();
            sweptTraceViewModel.IsMenuDropDownVisible = false;
			mapper.ViewModels.Add("Graph", sweptTraceViewModel);

            mapper.ExcludeKeys.Add("PhaseAnnotation");

			return mapper;
		}

        #region HardkeyPanels
        /// <summary>
        /// Each panel gets a child locator named for its hardkey. Bandwidth and Trace get blank
        /// panels that carry only a softpanel resource method.
        /// </summary>
        private void AddHardkeyPanels()
        {
            AddChild(new GsmFrequencyHardkeyPanelViewModel(this.ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"), ServiceContext));
            AddMeasSetupHardkeyPanel();
            AddAmplitudeHardkeyPanel();
            AddSweepHardkeyPanel();
            AddDisplayHardkeyPanel();
            AddMarkerHardkeyPanel();
            AddChild(new TriggerHardkeyPanelViewModel(this.ViewData.Trigger, this, ViewLocator.CreateChild("Trigger"), ServiceContext));
            AddChild(new InputOutputHardkeyPanelViewModel(this.ViewData, this, ViewLocator.CreateChild("InputOutput"), ServiceContext));
            AddChild(new BlankHardkeyPanelViewModel(this.Measurement, this, ViewLocator.CreateChild("Bandwidth"), ServiceContext, SoftpanelResources.Methods.BandWidth));
            AddChild(new BlankHardkeyPanelViewModel(this.Measurement, this, ViewLocator.CreateChild("Trace"), ServiceContext, SoftpanelResources.Methods.Trace));
        }

        private void AddMeasSetupHardkeyPanel()
        {
            AddChild(new OrfsMeasSetupHardkeyPanelViewModel(this.ViewData.MeasSetup, this,
                ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }

        private void AddAmplitudeHardkeyPanel()
        {
            // The as-cast yields null if Amplitude is not an AmplitudeViewData, and reading YScale
            // would then throw NullReferenceException. The Y-scale view model is stored in
            // MiscItems before the amplitude panel is constructed from the same Amplitude view
            // data.
            var amplitudeYScaleSPanelViewModel = new OrfsAmplitudeYScaleViewModel((this.ViewData.Amplitude as AmplitudeViewData).YScale, this, ViewLocator.CreateChild(SoftpanelResources.YScale), ServiceContext);
            this.ViewData.Amplitude.ValuesInfo.MiscItems.Add("AmplitudeYScaleVM", amplitudeYScaleSPanelViewModel);
            AddChild(new AmplitudeHardkeyPanelViewModel(this.ViewData.Amplitude, this,
                ViewLocator.CreateChild("Amplitude"), ServiceContext));
        }

        private void AddSweepHardkeyPanel()
        {
            // Same pattern as the amplitude panel, except the X-scale view model goes into
            // ValuesInfo.ViewModels rather than MiscItems.
            var sweepXScalePanelViewModel = new OrfsSweepXScalePanelViewModel(this.ViewData.Sweep, this, ViewLocator.CreateChild("XScale"), ServiceContext);
            this.ViewData.Sweep.ValuesInfo.ViewModels.Add("SweepXScaleVM", sweepXScalePanelViewModel);

            AddChild(new SweepHardkeyPanelViewModel(this.ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"), ServiceContext));
        }

        private void AddDisplayHardkeyPanel()
        {
            var mapper = new ValuesInfo();
            // Uses a fresh ValuesInfo, so the display panel gets only the defaults, not the
            // measurement-wide mapping built in InitializeValuesInfo.
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(mapper, false, true);

            AddChild(new DisplayHardkeyPanelViewModel(this.ViewData.Display, mapper, this,
                ViewLocator.CreateChild("Display"), ServiceContext));
        }

        private void AddBlockDiagram()
        {
            var blockDiagramSelector = new SweptBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram"), ServiceContext, true, true, true, true);
            AddChild(blockDiagramSelector);
        }

		private void AddMarkerHardkeyPanel()
		{
            // The three factories are passed as an array in the order settings, peak search,
            // properties.
            var factory = this.CreateMarkerSettingsFactory();
            var peakSearchFactory = this.CreateMarkerPeakSearchFactory();
            var propertiesFactory = this.CreateMarkerPropertiesFactory();

            MarkerPanelFactoryBase[] factories = new MarkerPanelFactoryBase[]
			{
                factory,
                peakSearchFactory,
                propertiesFactory
			};

			// Markers are numbered 1 to 12. SetupMarkerXLabelAndConverter loops over the same
			// TotalMarkerNumber.
			const int TOTAL_MARKER_NUMBER = 12;

            var markerHKeyVm = new MarkersHardkeyPanelViewModel(this.Measurement, this, ViewLocator.CreateChild("Marker"), ServiceContext, factories,
                                                                "SelectedMarker", "MarkerState", TOTAL_MARKER_NUMBER);
            // Maps a 1-based marker trace number to a colour index that alternates between two
            // colours. For example, trace 1 gives (1-1)%2 = 0, trace 2 gives 1, and trace 3 gives
            // 0 again.
            markerHKeyVm.MarkerTraceBrushFunc = (markerTrace) => TraceDetectorUtils.GetTraceColor((markerTrace - 1) % 2, this.View);

			AddChild(markerHKeyVm);

            // The peak search panel is produced by the marker panel view model rather than
            // constructed here, and gets its own "PeakSearch" locator.
            AddChild(markerHKeyVm.CreatePeakSearchHardkeyPanelViewModel(ViewLocator.CreateChild("PeakSearch")));

            // The common Delta/Noise label setup runs first. SetupMarkerXLabelAndConverter then
            // installs modifiers on the same MarkerX view values.
            MarkerUIDependencyUtilities.SetupCommonMarkerXLabel(MarkerDepInfos.MarkerType.Delta, MarkerDepInfos.MarkerType.Noise, markerHKeyVm);
            SetupMarkerXLabelAndConverter(markerHKeyVm);
		}

        /// <summary>
        /// For every marker from 1 to TotalMarkerNumber, installs two kinds of modifier. One on the
        /// marker trace enables only the traces that fit the current MeasMethod. One on each
        /// MarkerX value picks the label, units, converter and read-only state from the trace, the
        /// marker mode and MeasMethod.
        /// </summary>
        private void SetupMarkerXLabelAndConverter(MarkersHardkeyPanelViewModel markerHKeyVm)
		{
            // Fetched once and captured by every closure below. The closures read measMethod.Value
            // each time they run, so they see the current method.
            IEnumParameter measMethod = Data.SafeGet<IEnumParameter>("MeasMethod");

            for (int i = 1; i <= markerHKeyVm.TotalMarkerNumber; i++)
			{
                // A marker can expose several MarkerX view values, and each of them receives the
                // same modifier.
                var markerXViewValueList = markerHKeyVm.GetMarkerViewValuesList(i, "MarkerX");
                var markerTrace = markerHKeyVm.GetMarkerViewValue(i, "MarkerTraceIntNumber");
                var markerMode = markerHKeyVm.GetMarkerViewValue(i, "MarkerModeEnum");

				// If the trace value is not an EnumParamValue, the trace-enable modifier is
				// skipped, but the MarkerX modifiers are still installed.
				EnumParamValue markerTraceEnumViewValue = markerTrace as EnumParamValue;
                if (markerTraceEnumViewValue != null)
                {
                    // The disabled messages are assigned once here, while the enabled flags are
                    // recomputed each time the modifier runs.
                    markerTraceEnumViewValue.GetMemberInfo(OrfsMeasurement.MarkerTrace.MultiOffsetPwr).DisabledErrorMsg = SoftpanelResources.FeatureOnlyAvailableWhenMeasMethodIsSingleOffset;
                    markerTraceEnumViewValue.GetMemberInfo(OrfsMeasurement.MarkerTrace.MultiOffsetFreq).DisabledErrorMsg = SoftpanelResources.FeatureOnlyAvailableWhenMeasMethodIsSingleOffset;
                    markerTraceEnumViewValue.GetMemberInfo(OrfsMeasurement.MarkerTrace.SweptPwr).DisabledErrorMsg = SoftpanelResources.FeatureOnlyAvailableWhenMeasMethodIsSwept;
                    markerTraceEnumViewValue.GetMemberInfo(OrfsMeasurement.MarkerTrace.SweptEvm).DisabledErrorMsg = SoftpanelResources.FeatureOnlyAvailableWhenMeasMethodIsSwept;

                    // The lambda ignores p and reads measMethod directly. With SingleOffsets,
                    // MultiOffsetPwr and MultiOffsetFreq are enabled and the two swept traces are
                    // disabled. With Swept the reverse holds. Any other MeasMethod value disables
                    // all four.
                    markerTraceEnumViewValue.Modifier = new ValueModifier<ParamValue>(p =>
                    {
						bool isSingleOffset = (MeasMethod)measMethod.Value == MeasMethod.SingleOffsets;
                        bool isSwept = (MeasMethod)measMethod.Value == MeasMethod.Swept;
                        
                        markerTraceEnumViewValue.GetMemberInfo(OrfsMeasurement.MarkerTrace.MultiOffsetPwr).IsEnabled = isSingleOffset;
                        markerTraceEnumViewValue.GetMemberInfo(OrfsMeasurement.MarkerTrace.MultiOffsetFreq).IsEnabled = isSingleOffset;
                        markerTraceEnumViewValue.GetMemberInfo(OrfsMeasurement.MarkerTrace.SweptPwr).IsEnabled = isSwept;
                        markerTraceEnumViewValue.GetMemberInfo(OrfsMeasurement.MarkerTrace.SweptEvm).IsEnabled = isSwept;
                    }, measMethod);
                }

				foreach (var markerXItem in markerXViewValueList)
                {
				    // A direct cast, so a MarkerX value that is not a NumericParamValue throws
				    // InvalidCastException.
				    var markerX = (NumericParamValue)markerXItem;

                    // Recomputed from markerMode, markerTrace and measMethod. Delta mode selects
                    // the delta label, and any other mode selects the absolute label.
                    markerX.Modifier = new ValueModifier<ParamValue>(p =>
					{
                        bool isDeltaMarker = (MarkerDepInfos.MarkerType)markerMode.Value == MarkerDepInfos.MarkerType.Delta;
                        OrfsMeasurement.MarkerTrace markerTraceEnum = (OrfsMeasurement.MarkerTrace)markerTrace.Value;

                        // The MultiOffset traces give a time X axis shown in milliseconds, and the
                        // Swept traces give a frequency X axis. Any other trace value falls to
                        // default, which leaves the label, units, converter and read-only state
                        // unchanged.
                        switch (markerTraceEnum)
						{
                            case OrfsMeasurement.MarkerTrace.MultiOffsetPwr:
                            case OrfsMeasurement.MarkerTrace.MultiOffsetFreq:
							{
								if(isDeltaMarker)
								{
									markerX.LabelFunc = SoftpanelResources.Methods.MarkerDeltaTime;
								}
								else
								{
									markerX.LabelFunc = SoftpanelResources.Methods.MarkerTime;
								}

								markerX.Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
								markerX.Converter = new TimeConverter(TimeConverter.Scaling.MilliSeconds);
                                // Runs after the units and converter are set, so a value that
                                // becomes read-only keeps the label and units of its current
                                // trace.
                                MakeMarkerXReadOnly(markerMode, markerTraceEnumViewValue, markerX);
                                break;
							}

                            case OrfsMeasurement.MarkerTrace.SweptPwr:
                            case OrfsMeasurement.MarkerTrace.SweptEvm:
							{
								if(isDeltaMarker)
								{
									markerX.LabelFunc = SoftpanelResources.Methods.MarkerDeltaFrequency;
								}
								else
								{
									markerX.LabelFunc = SoftpanelResources.Methods.MarkerFrequency;
								}

								markerX.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
								// Frequency values are shown with Precision 6.
								markerX.Converter = new Keysight.XFramework.Common.FrequencyConverter { Precision = 6 };
                                MakeMarkerXReadOnly(markerMode, markerTraceEnumViewValue, markerX);
                                break;
							}

							default:
								break;
						}
					}
                    , markerMode, markerTrace, measMethod);
				}
			}
		}

        /// <summary>
        /// Delegates to OrfsUtil.IsMarkerTraceValid with the current MeasMethod and the trace
        /// value. It reads MeasMethod fresh on each call rather than using a captured value.
        /// </summary>
        private bool IsMarkerTraceProperlySet(EnumParamValue markerTrace)
        {
            IEnumParameter measMethod = Data.SafeGet<IEnumParameter>("MeasMethod");

            return OrfsUtil.IsMarkerTraceValid((MeasMethod)measMethod.Value, (OrfsMeasurement.MarkerTrace)((ParamValue)markerTrace).Value);
        }

        /// <summary>
        /// Applies this decision table. If the trace is not valid for MeasMethod, MarkerX is
        /// read-only with the trace message. If the trace is valid and the mode is Noise, it is
        /// read-only with the marker-mode message. Otherwise it is editable. DisabledMessageFunc is
        /// not cleared when the value becomes editable.
        /// </summary>
        private void MakeMarkerXReadOnly(IViewValue markerMode, EnumParamValue markerTrace, NumericParamValue markerX)
        {
            if (IsMarkerTraceProperlySet(markerTrace))
            {
                if ((MarkerDepInfos.MarkerType)markerMode.Value == MarkerDepInfos.MarkerType.Noise)
                {
                    markerX.IsReadOnly = true;
                    markerX.DisabledMessageFunc = SoftpanelResources.Methods.FunctionUnavailableWithThisMarkerMode;
                }
                else
                {
                    markerX.IsReadOnly = false;
                }
            }
            else
            {
                markerX.IsReadOnly = true;
                markerX.DisabledMessageFunc = SoftpanelResources.Methods.FunctionUnavailableWithThisMarkerTrace;
            }
        }

		private MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
		{
			// The settings panel offers only the Normal, Delta and Noise marker modes. The
			// RegisterMarkerModeKey call passes Noise again as its third argument.
			MarkerSettingsPanelFactory factory = new MarkerSettingsPanelFactory(this.Measurement.DataDictionary, false);

			List<object> validMarkerModeList = new List<object>();
            validMarkerModeList.Add(MarkerDepInfos.MarkerType.Normal);
            validMarkerModeList.Add(MarkerDepInfos.MarkerType.Delta);
            validMarkerModeList.Add(MarkerDepInfos.MarkerType.Noise);

            factory.RegisterMarkerModeKey("MarkerTypeEnum",
                                           validMarkerModeList,
                                           MarkerDepInfos.MarkerType.Noise);

            factory.RegisterMarkerXKey("MarkerXValue");

            factory.RegisterAllMarkerOffKey("AllOffAction");

            factory.RegisterZeroDeltaKey("ZeroDeltaAction");

            factory.RegisterMarkerCouplingKey("CoupleMarkers");

			return factory;
		}

		private MarkerPeakSearchPanelFactory CreateMarkerPeakSearchFactory()
		{
			MarkerPeakSearchPanelFactory factory = new MarkerPeakSearchPanelFactory(this.Measurement.DataDictionary);

			// The peak search and properties factories register MarkerX with a time label and time
			// units. Swept traces get their frequency label and units from the modifiers in
			// SetupMarkerXLabelAndConverter.
			factory.RegisterMarkerXKey(
				"MarkerXValue",
				() => SoftpanelResources.Methods.MarkerTime,
				Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations));

			factory.RegisterPeakSearchKey("PeakSearchAction");
			factory.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");

			return factory;
		}

		private MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory()
		{
			MarkerPropertiesPanelFactory factory = new MarkerPropertiesPanelFactory(this.Measurement.DataDictionary);

			factory.RegisterReferenceMarkerKey("ReferenceTo"); 

			factory.RegisterMarkerXKey(
				"MarkerXValue",
				() => SoftpanelResources.Methods.MarkerTime,
				Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations));

			// These are the same four traces that the enable modifier and the MarkerX switch
			// handle.
			factory.RegisterMarkerTraceKey(
				"MarkerTraceEnum",
				new List<object>() { OrfsMeasurement.MarkerTrace.MultiOffsetPwr, OrfsMeasurement.MarkerTrace.MultiOffsetFreq, 
					OrfsMeasurement.MarkerTrace.SweptPwr, OrfsMeasurement.MarkerTrace.SweptEvm});

			return factory;
		}
		#endregion

		#region ResultViews
		/// <summary>
		/// All six result view models are created and stored in fields before any layout is built,
		/// because the layouts pass those fields to SetResults. Result numbers are 1 multi-offset
		/// metrics, 2 single-offset trace, 3 single-offset metrics, 4 swept trace, 5 swept metrics
		/// and 6 carrier info.
		/// </summary>
		private void AddResultViews()
        {
            AddMultiOffsetMetricsViewModel();
            AddSingleOffsetTraceViewModel();
            AddSingleOffsetMetricsViewModel();
            AddSweptTraceViewModel();
            AddSweptMetricsViewModel();
            AddCarrierInfoMetricsViewModel();

            AddMultiOffsetResultSummaryView();
            AddSingleOffsetResultSummaryView();
            AddSweptResultSummaryView();

            AddMultiOffsetCarrierInfoView();
            AddSingleOffsetCarrierInfoView();
            AddSweptCarrierInfoView();
        }

        private void AddMultiOffsetMetricsViewModel()
        {
            _multiOffsetMetricsViewModel = new OrfsMultiOffsetMetricsViewModel(ViewData, this, ViewLocator.CreateChild("MultiOffsetMetricsResult"), ServiceContext);
            _multiOffsetMetricsViewModel.ResultNumber = 1;
            AddChild(_multiOffsetMetricsViewModel);
        }

        private void AddMultiOffsetResultSummaryView()
        {
            // A single-result layout that wraps only the multi-offset metrics view model.
            var multiOffsetSummary = new SingleResultMetricsViewModel(ViewData, this, ViewLocator.CreateChild("OrfsMultiOffsetResultSummary"), ServiceContext);
            multiOffsetSummary.SetName("OrfsMultiOffsetResultSummary");
            multiOffsetSummary.SetResults(new List<ResultViewModelEx> { _multiOffsetMetricsViewModel });

            AddResultView(multiOffsetSummary);
        }

        private void AddSweptTraceViewModel()
        {
            _sweptTraceViewModel = this.CreateSweptTraceViewModel();
			AddChild(_sweptTraceViewModel);
        }

        /// <summary>
        /// Each call builds a new mapper and a new view model with ResultNumber 4, but does not add
        /// it as a child. AddSweptTraceViewModel adds its instance, and InitializeValuesInfo embeds
        /// its own instance under "Graph".
        /// </summary>
        private OrfsSweptTraceViewModel CreateSweptTraceViewModel()
        {
            var mapper = new ValuesInfo();
			mapper.KeyMap.Add("ReferenceLevel", "YRefValue");
            // Restricts the reference level entry to dBm-only units.
            mapper.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);
			mapper.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
			mapper.KeyMap.Add("YRefPosition", "YRefPosition");
			mapper.KeyMap.Add("ViewCenterFreq", "ViewCenterFreq");
			mapper.KeyMap.Add("ViewSpan", "ViewSpan");
			mapper.KeyMap.Add("YAxisUnit", "Y Axis Unit");
			mapper.KeyMap.Add("InputZ", "Impedance");
			mapper.KeyMap.Add("TraceAnnotState", "TraceAnnotState");
			mapper.KeyMap.Add("Rbw", "Resolution Band Width");
			mapper.KeyMap.Add("Vbw", "Video Bandwidth");
			mapper.KeyMap.Add("XScaleRef", "XRefValueSpectrum");
			mapper.KeyMap.Add("XScalePerDiv", "XScalePerDivSpectrum");
			mapper.KeyMap.Add("XScaleRefPos", "XRefPosSpectrum");
			mapper.KeyMap.Add("XScaleAuto", "XAutoScaleSpectrum");

            var sweptTraceViewModel = new OrfsSweptTraceViewModel(ViewData, mapper, this, ViewLocator.CreateChild("SweptTraceResult"), ServiceContext);
            sweptTraceViewModel.ResultNumber = 4;    

            return sweptTraceViewModel;
        }

        private void AddSweptMetricsViewModel()
        {
            _sweptMetricsViewModel = new OrfsSweptMetricsViewModel(ViewData, this, ViewLocator.CreateChild("SweptMetricsResult"), ServiceContext);
            _sweptMetricsViewModel.ResultNumber = 5;   
            AddChild(_sweptMetricsViewModel);
        }

		private void AddSweptResultSummaryView()
		{
			var sweptResultSummary = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("OrfsSweptResultSummary"), ServiceContext);
            sweptResultSummary.SetName("OrfsSweptResultSummary");
			sweptResultSummary.SetResults(new List<ResultViewModelEx> { _sweptTraceViewModel, _sweptMetricsViewModel });

			AddResultView(sweptResultSummary);
		}

        /// <summary>
        /// Uses the RfEnv variants of the scale keys. XStart and XScaleRef both map to
        /// XRefValueRfEnv, and XStop maps to ActualSweepTime.
        /// </summary>
        private void AddSingleOffsetTraceViewModel()
        {
            var mapper = new ValuesInfo();
            
            mapper.KeyMap.Add("ViewCenterFreq", "Center Frequency UI");
            mapper.KeyMap.Add("Rbw", "Resolution Band Width");

            mapper.KeyMap.Add("XStart", "XRefValueRfEnv");
			mapper.KeyMap.Add("XStop", "ActualSweepTime");
			mapper.KeyMap.Add("XScalePerDiv", "XScalePerDivRfEnv");
			mapper.KeyMap.Add("XScaleRef", "XRefValueRfEnv");
			mapper.KeyMap.Add("XScaleRefPos", "XRefPosRfEnv");
			mapper.KeyMap.Add("XScaleAuto", "XAutoScaleRfEnv");
            mapper.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            mapper.KeyMap.Add("YRefPosition", "YRefPosRfEnv");
            mapper.KeyMap.Add("ReferenceLevel", "YRefValueRfEnv");
            mapper.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);
            mapper.KeyMap.Add("ScalePerDivision", "YScalePerDivRfEnv");
            mapper.KeyMap.Add("YAutoScaling", "YAutoScaleRfEnv");

             _singleOffsetTraceViewModel = new OrfsSingleOffsetTraceViewModel(ViewData, mapper, this,ViewLocator.CreateChild("SingleOffsetTraceResult"), ServiceContext);

            _singleOffsetTraceViewModel.ResultNumber = 2;
            AddChild(_singleOffsetTraceViewModel);
        }

        private void AddSingleOffsetMetricsViewModel()
        {
            _singleOffsetMetricsViewModel = new OrfsSingleOffsetMetricsViewModel(ViewData, this, ViewLocator.CreateChild("SingleOffsetMetricsResult"), ServiceContext);

            _singleOffsetMetricsViewModel.ResultNumber = 3;
            AddChild(_singleOffsetMetricsViewModel);
        }

        private void AddSingleOffsetResultSummaryView()
        {
            var customDualHorizontalResultViewModel = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("OrfsSingleOffsetResultSummary"), ServiceContext);
            customDualHorizontalResultViewModel.SetName("OrfsSingleOffsetResultSummary");
            customDualHorizontalResultViewModel.SetResults(new List<ResultViewModelEx>() { _singleOffsetTraceViewModel, _singleOffsetMetricsViewModel });

            AddResultView(customDualHorizontalResultViewModel);
        }

        private void AddCarrierInfoMetricsViewModel()
        {
            _carrierInfoMetricsViewModel = new OrfsCarrierInfoMetricsViewModel(ViewData, this, ViewLocator.CreateChild("MultiOffsetCarrierInfoMetrics"), ServiceContext);
            _carrierInfoMetricsViewModel.ResultNumber = 6;
            AddChild(_carrierInfoMetricsViewModel);
        }

        private void AddMultiOffsetCarrierInfoView()
        {
            var multiOffsetCarrierInfo = new SingleResultMetricsViewModel(ViewData, this, ViewLocator.CreateChild("OrfsMultiOffsetCarrierInfo"), ServiceContext);
            multiOffsetCarrierInfo.SetName("OrfsMultiOffsetCarrierInfo");
            multiOffsetCarrierInfo.SetResults(new List<ResultViewModelEx>() { _carrierInfoMetricsViewModel });

            AddResultView(multiOffsetCarrierInfo);
        }

        private void AddSingleOffsetCarrierInfoView()
        {
            var singleOffsetCarrierInfo = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("OrfsSingleOffsetCarrierInfo"), ServiceContext);
            // SetSize takes two fractions that add up to 1.0 (0.47 + 0.53).
            singleOffsetCarrierInfo.SetSize(0.47, 0.53);
            singleOffsetCarrierInfo.SetName("OrfsSingleOffsetCarrierInfo");
            singleOffsetCarrierInfo.SetResults(new List<ResultViewModelEx>() { _singleOffsetTraceViewModel, _carrierInfoMetricsViewModel });

            AddResultView(singleOffsetCarrierInfo);
        }

        private void AddSweptCarrierInfoView()
        {
            var sweptCarrierInfo = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("OrfsSweptCarrierInfo"), ServiceContext);
            sweptCarrierInfo.SetSize(0.47, 0.53);
            sweptCarrierInfo.SetName("OrfsSweptCarrierInfo");
            sweptCarrierInfo.SetResults(new List<ResultViewModelEx>() { _sweptTraceViewModel, _carrierInfoMetricsViewModel });

            AddResultView(sweptCarrierInfo);
        }
        #endregion

        //Update The MeasBar
        private void AddMeasBar()
        {
            // The measurement bar uses a child locator created with
            // LocatorTokenFlags.VolatileRoot, unlike the other children, which use the default
            // flags.
            this.AddChild(new OrfsMeasBarViewModel(this.ViewData, this,
                    ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.VolatileRoot), ServiceContext));
        }
	}
}
