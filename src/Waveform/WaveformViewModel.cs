using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Agilent.SA.GpsaEngine;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.Waveform;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.Waveform.MarkerUiDependencyProperties;
using Xsa.Presentation.SaveRecall;
using Keysight.SA.Presentation;
using Keysight.XFramework.Model.Common;
using Locator = Keysight.XFramework.Common.Locator;
using Agilent.SA.Application.ResourceCatalog;

using ISoftpanel = Agilent.SA.Instrument.Shared.ISoftpanel;
using Agilent.SA.Instrument.Shared;
using ServiceContext = Keysight.XFramework.Common.ServiceContext;
using UnitTerminations = Keysight.XFramework.Common.UnitTerminations;
using Units = Keysight.XFramework.Common.Units;
using Agilent.SA.Measurements.LtePvT;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Waveform
{
    public class WaveformViewModel : MeasurementViewModelBaseEx
    {
        #region Construction
        //---------------------------------------------------------
        // Constructor
        //---------------------------------------------------------
        public WaveformViewModel(IMeasurementEx meas,
            IViewModel parent,
            global::Keysight.XFramework.Common.Locator locator,
            Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // Each level runs its own Initialize only when it is the most-derived type, so setup
            // happens once per instance. Initialize is hidden, not overridden, in the subclasses,
            // so each subclass must call its own version. A bare WaveformViewModel gets only the
            // base setup and the refresh interval; it adds no result sets or panels.
            if (GetType() == typeof(WaveformViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Performs the static constructor initialization, including initialization of the ViewModels and HardKeyPanels
        /// </summary>
        protected void Initialize()
        {
            // The 25 ms interval set below matches 1000 / 40 = 25, the 40 Hz monitor rate.
            base.Initialize();

            //
            // Set the interval to update the graph at
            // the monitor update rate, which is 40Hz.
            //
            Interval = new TimeSpan(0, 0, 0, 0, 25);
        }

        /// <summary>
        /// Adds the default results for this Measurement. This method is called by the Constructors
        /// and is available so desendent classes can customize the results
        /// </summary>
        protected void AddResultSets(IViewDataEx viewData)
        {
            //------------------ add result -----------------------

            var rfEnvTraceResultVM = new RfEnvelopeTraceResultViewModel(ViewData,
                this,
                ViewLocator.CreateChild("TraceResult", LocatorTokenFlags.None),
                ServiceContext);
            AddChild(rfEnvTraceResultVM);

            var rfEnvMetricesResultVM = new RfEnvelopeMetricsViewModel(ViewData,
                this,
                ViewLocator.CreateChild("MetricsResult", LocatorTokenFlags.None),
                ServiceContext);
            AddChild(rfEnvMetricesResultVM);

            IQTraceResultViewModel iqTraceResultVM = new IQTraceResultViewModel(ViewData,
                this,
                ViewLocator.CreateChild("IQTraceResult", LocatorTokenFlags.None),
                ServiceContext);
            AddChild(iqTraceResultVM);
            //----------------- add resultset ------------------

            var rfEnvResultSetVM = new RfEnvelopeResultSetViewModel(viewData,
                this,
                ViewLocator.CreateChild("Rfenvelope", LocatorTokenFlags.None),
                ServiceContext);

            // On a 4U display the RF envelope set is split 70/30 between trace and metrics,
            // otherwise 75/25. Each pair adds up to 1.
            if (DisplayUtil.Is4U())
            {
                rfEnvResultSetVM.SetSize(0.7, 0.3);
            }
            else
            {
                rfEnvResultSetVM.SetSize(0.75, 0.25);
            }
            rfEnvResultSetVM.SetName("RF Envelope");
            // The display name is read from resources each time it is needed, replacing the fixed
            // name set just above.
            rfEnvResultSetVM.Name.GetFunction = () => { return SoftpanelResources.RfEnvelope; };

            // The order here sets the order of the results in the set: trace first, then metrics.
            // OnXScaleResultSetOrResultChanged tells the metrics result apart by its type, not by
            // its position.
            rfEnvResultSetVM.SetResults(new List<ResultViewModelEx>
            {
                rfEnvTraceResultVM, 
                rfEnvMetricesResultVM
            });
            AddResultView(rfEnvResultSetVM);


            var iqResultSetVM = new IQResultSetViewModel(viewData,
                this,
                ViewLocator.CreateChild("Iq", LocatorTokenFlags.None),
                ServiceContext);
            iqResultSetVM.SetName("IQ Waveform");
            // The IQ set's display name is a fixed string, not a resource lookup like the RF
            // envelope set.
            iqResultSetVM.Name.GetFunction = () => { return "IQ View"; };
            iqResultSetVM.SetResults(new List<ResultViewModelEx>
            {
                iqTraceResultVM
            });
            AddResultView(iqResultSetVM);

            //----------------- view type ------------------
            Dictionary<object, string> viewType = new Dictionary<object, string>();
            viewType.Add(ViewType.RfEnvelope, "RF Envelope");
            viewType.Add(ViewType.IQ, "IQ Waveform");
        }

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
            AddChild(new InputOutputHardkeyPanelViewModel(ViewData,
                                    this,
                                    ViewLocator.CreateChild("InputOutput", LocatorTokenFlags.None),
                                    ServiceContext));
        }

        protected virtual void AddMeasBar(IMeasurementEx measurement, ServiceContext serviceContext)
        {
            var WaveformMeasBarVM = new WaveformMeasBarViewModel(ViewData,
                                                                 this,
                                                                 ViewLocator.CreateChild("Waveform MeasBar", LocatorTokenFlags.Root),
                                                                 serviceContext);
            AddChild(WaveformMeasBarVM);
        }

        protected void AddBlockDiagram()
        {
            var blockDiagramVM = new IQBlockDiagramSelector(ViewData,
                this,
                ViewLocator.CreateChild("BlockDiagram"),
                ServiceContext,
                false);
            AddChild(blockDiagramVM);
        }

        protected virtual void AddFrequencyHardkeyPanel()
        {
            var ctrlrVM = new FrequencyHardkeyPanelViewModel(ViewData.Frequency,
                                                             this,
                                                             ViewLocator.CreateChild("Frequency"),
                                                             ServiceContext);

            AddChild(ctrlrVM);
        }

        protected void AddAmplitudeHardkeyPanel()
        {
            var valuesInfo = ViewData.Amplitude.ValuesInfo;
            // The amplitude panel runs this callback when the selected result set or result
            // changes. It points the Y-scale keys at the IQ or RF envelope parameters.
            valuesInfo.Callbacks.Add("ResultSetOrResultChanged", new Action<IViewModel>(OnYScaleResultSetOrResultChanged));

            var ctrlrVM = new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude,
                this,
                ViewLocator.CreateChild("Amplitude"),
                ServiceContext);

            AddChild(ctrlrVM);
        }

        protected void AddSweepHardkeyPanel()
        {
            var valuesInfo = ViewData.Sweep.ValuesInfo;

            SettingsPanelViewModelEx sweepXScaleControllerVM = new SweepXScalePanelViewModel(ViewData.Sweep,
                this,
                ViewLocator.CreateChild("XScale", LocatorTokenFlags.None),
                ServiceContext
                );
            // The X-scale panel is stored in the sweep ValuesInfo before the sweep panel is built,
            // so the sweep panel can find it under this key when it is constructed.
            valuesInfo.ViewModels.Add("SweepXScaleVM", sweepXScaleControllerVM);

            // The sweep panel uses this callback to retarget the X-scale keys when the selected
            // view changes.
            valuesInfo.Callbacks.Add("ResultSetOrResultChanged", new Action<IViewModel>(OnXScaleResultSetOrResultChanged));

            var ctrlrVM = new SweepHardkeyPanelViewModel(ViewData.Sweep,
                this,
                ViewLocator.CreateChild("Sweep", LocatorTokenFlags.None),
                ServiceContext);

            AddChild(ctrlrVM);
        }

        protected void AddBwHardkeyPanel()
        {
            var ctrlrVM = new BwHardkeyPanelViewModel(ViewData.BandWidth,
                this,
                ViewLocator.CreateChild("Bandwidth"),
                ServiceContext);

            AddChild(ctrlrVM);
        }

        protected void AddDisplayHardkeyPanel()
        {
            var valueInfo = new ValuesInfo();

            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(valueInfo, false, true);

            var controllerVM = new DisplayHardkeyPanelViewModel(ViewData.Display,
                valueInfo,
                this,
                ViewLocator.CreateChild("Display"),
                ServiceContext);

            AddChild(controllerVM);
        }

        protected virtual void AddMeasSetupHardkeyPanel()
        {
            var measSetupVM = new MeasSetupHardkeyPanelViewModel(ViewData.MeasSetup,
                this,
                ViewLocator.CreateChild("MeasSetup", LocatorTokenFlags.None),
                ServiceContext);

            AddChild(measSetupVM);
        }

        protected void AddTriggerHardkeyPanel()
        {
            var controllerVM = new TriggerHardkeyPanelViewModel(ViewData.Trigger,
                                                                this,
                                                                ViewLocator.CreateChild("Trigger", LocatorTokenFlags.None),
                                                                ServiceContext);

            AddChild(controllerVM);
        }

        protected void AddTraceHardkeyPanel()
        {

            var controllerVM = new BlankHardkeyPanelViewModel(Measurement,
                this,
                 ViewLocator.CreateChild("Trace"),
                 ServiceContext,
                 SoftpanelResources.Methods.Trace);

            AddChild(controllerVM);
        }

        protected void AddMarkerHardkeyPanel()
        {
            var factory = CreateMarkerSettingsFactory();
            var propertiesFactory = CreateMarkerPropertiesFactory();
            var functionsFactory = CreateMarkerFunctionFactory();
            var peakSearchFactory = CreateMarkerPeakSearchFactory();

            // The array order sets the order of the marker sub-panels: settings, peak search, band
            // functions, properties.
            var factoryList = new MarkerPanelFactoryBase[] { factory, peakSearchFactory, functionsFactory, propertiesFactory };

            // The marker count passed below must stay equal to the 12 used for the band span
            // visibility setup, so every marker gets the visibility rule.
            var markerHkpnlVm = new MarkersHardkeyPanelViewModel(this.Measurement,
                this,
                ViewLocator.CreateChild("Marker", LocatorTokenFlags.None),
                ServiceContext,
                factoryList,
                "WAV_SelectedMarker",
                "WAV_MarkerState",
                12
                );

            AddChild(markerHkpnlVm);

            // The peak search panel comes from the marker panel, so the marker panel must be built
            // and added first.
            AddChild(markerHkpnlVm.CreatePeakSearchHardkeyPanelViewModel(ViewLocator.CreateChild("PeakSearch")));

            // Band span, left and right visibility is tied to the NoisePowerRatio function for all
            // 12 markers.
            MarkerUIDependencyUtilities.SetupBandSpanRightLeftVisiblity((object)eBandFunctionType.NoisePowerRatio, 12, functionsFactory);

            // The lambda ignores the marker index, so every marker's X label uses time units in
            // Time and Delta modes.
            MarkerUIDependencyUtilities.SetupMarkerXLabelWithTraceUnits(eMarkerMode.Time, eMarkerMode.Delta, Data.SafeGet<IEnumParameterArray>("WAV_MarkerTrace"), markerHkpnlVm,
                                                                         index => UnitTerminations.TimeUnits);    

        }

        private MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
        {
            var factory = new MarkerSettingsPanelFactory(Measurement.DataDictionary, false);

            factory.RegisterMarkerXKey("WAV_MarkerXValue", SoftpanelResources.Methods.MarkerTime, Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations));

            var allowedModes = new List<object> { eMarkerMode.Off, eMarkerMode.Time, eMarkerMode.Delta };
            // Only Off, Time and Delta can be chosen. Delta is passed as the mode given special
            // handling.
            factory.RegisterMarkerModeKey("WAV_MarkerMode", allowedModes, eMarkerMode.Delta);

            // The same "ZeroDeltaAction" key is also registered by the peak search factory.
            // Renaming it means changing both places.
            factory.RegisterZeroDeltaKey("ZeroDeltaAction");
            factory.RegisterAllMarkerOffKey("AllOffAction");
            factory.RegisterMarkerCouplingKey("WAV_MarkerCoupleState");

            return factory;
        }

        private MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory()
        {
            var factory = new MarkerPropertiesPanelFactory(Measurement.DataDictionary);

            // This marker X key and its time units must match the settings and peak search
            // factories, which register the same "WAV_MarkerXValue".
            factory.RegisterMarkerXKey("WAV_MarkerXValue", SoftpanelResources.Methods.MarkerTime, Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations));
            factory.RegisterReferenceMarkerKey("WAV_RelativeTo");

            // Markers can sit only on the RF envelope, |IQ| or waveform math traces.
            var allowedTraces = new List<object> { MarkerTraceType.RfEnvelope, MarkerTraceType.AbsIQ, MarkerTraceType.WfmMath };
            factory.RegisterMarkerTraceKey("WAV_MarkerTrace", allowedTraces);

            return factory;
        }

        private MarkerBandFunctionsPanelFactory CreateMarkerFunctionFactory()
        {
            var factory = new MarkerBandFunctionsPanelFactory(Measurement.DataDictionary);

            // The band functions here run over time intervals, so span, left and right below all
            // take time units.
            List<object> allowedFunctions = new List<object>() { eBandFunctionType.None, eBandFunctionType.BandPower, eBandFunctionType.NoisePowerDensity, eBandFunctionType.NoisePowerRatio };
            Func<string> groupName = SoftpanelResources.Methods.IntervalFunction;

            factory.RegisterBandFunctionKey("WAV_MarkerFunctionType", allowedFunctions, groupName);

            Func<string> bandspanGrpName = SoftpanelResources.Methods.IntervalSpan;
            factory.RegisterBandSpanKey("WAV_MarkerFunctionBandWidth", bandspanGrpName,
                                                                                                Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations));

            Func<string> bandLeftGrpName = SoftpanelResources.Methods.IntervalLeft;
            factory.RegisterBandLeftKey("WAV_MarkerFunctionBandLeft", bandLeftGrpName,
                                                                                                Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations));

            Func<string> bandRightGrpName = SoftpanelResources.Methods.IntervalRight;
            factory.RegisterBandRightKey("WAV_MarkerFunctionBandRight", bandRightGrpName,
                                                                                                Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations));

            return factory;
        }

        private MarkerPeakSearchPanelFactory CreateMarkerPeakSearchFactory()
        {
            var factory = new MarkerPeakSearchPanelFactory(Measurement.DataDictionary);

            factory.RegisterMarkerXKey("WAV_MarkerXValue", SoftpanelResources.Methods.MarkerTime, Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations));

            factory.RegisterPeakSearchKey("PeakSearchAction");
            factory.RegisterNextPeakKey("NextPeakAction");
            factory.RegisterMinimumPeakKey("MinSearchAction");
            // Delta reset reuses the zero delta action key registered in the settings factory.
            factory.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");

            return factory;
        }

        /// <summary>
        /// Resets Key ValueInfos for reference level, amplitude scale, and reference marker. 
        /// Depending on the ResultSetType, the value info may require using Waveform or IQ specific parameters.
        /// Also resets some units, since some parameters are not ported with usable base units.
        /// </summary>
        private void OnYScaleResultSetOrResultChanged(IViewModel viewModel)
        {
            // The same shared Amplitude key objects are retargeted in place. Panels bound to them
            // keep their binding and see the swapped parameter.
            NumericParamValue referenceLevel = this.ViewData.Amplitude.SafeGetValue<NumericParamValue>("ReferenceLevel");
            NumericParamValue amplitudeScale = this.ViewData.Amplitude.SafeGetValue<NumericParamValue>("ScalePerDivision");

            ParamValue yRefPosition = this.ViewData.Amplitude.SafeGetValue<ParamValue>("YRefPosition");
            ParamValue yAutoScale = this.ViewData.Amplitude.SafeGetValue<ParamValue>("YAutoScaling");

            var iqResultSetVM = viewModel as IQResultSetViewModel;
            var iqTraceVM = viewModel as IQTraceResultViewModel;

            // Any view model that is not an IQ set or IQ trace falls into the RF envelope branch,
            // including a null argument.
            if (iqResultSetVM != null || iqTraceVM != null)
            {
                referenceLevel.SafeSwapParam<IDoubleParameter>(Data, "WAV_YRefLevel_IQ");
                // Units are set after each swap. Volts apply to the IQ reference and scale, dBm to
                // the RF envelope reference and dB to its scale per division.
                referenceLevel.Units = UnitTerminations.VoltUnits;

                amplitudeScale.SafeSwapParam<IQuantityParameter>(Data, "WAV_YScalePerDiv_IQ");
                amplitudeScale.Units = UnitTerminations.VoltUnits;

                yRefPosition.SafeSwapParam<IEnumParameter>(Data, "WAV_YRefPosition_IQ");
                yAutoScale.SafeSwapParam<IBooleanParameter>(Data, "WAV_YAutoScale_IQ");

            }
            else
            {
                referenceLevel.SafeSwapParam<IDoubleParameter>(Data, "WAV_YRefLevel_RfEnv");
                referenceLevel.Units = UnitTerminations.DbmOnlyUnits;

                amplitudeScale.SafeSwapParam<IQuantityParameter>(Data, "WAV_YScalePerDiv_RfEnv");
                amplitudeScale.Units = UnitTerminations.DbUnits;

                yRefPosition.SafeSwapParam<IEnumParameter>(Data, "WAV_YRefPosition_RfEnv");
                yAutoScale.SafeSwapParam<IBooleanParameter>(Data, "WAV_YAutoScale_RfEnv");
            }
        }

        private void OnXScaleResultSetOrResultChanged(IViewModel viewModel)
        {
            // The four sweep X-scale keys are retargeted in place, like the Y-scale keys.
            ParamValue xScaleRef = this.ViewData.Sweep.SafeGetValue<ParamValue>("XScaleRef");
            ParamValue xScalePerDiv = this.ViewData.Sweep.SafeGetValue<ParamValue>("XScalePerDiv");
            ParamValue xRefPosition = this.ViewData.Sweep.SafeGetValue<ParamValue>("XScaleRefPos");
            ParamValue xAutoScale = this.ViewData.Sweep.SafeGetValue<ParamValue>("XScaleAuto");

            var iqResultSetVM = viewModel as IQResultSetViewModel;
            var iqTraceVM = viewModel as IQTraceResultViewModel;

            // The IQ branch always shows the X-scale keys. The RF envelope branch sets their
            // visibility by result.
            if (iqResultSetVM != null || iqTraceVM != null)
            {
                xScaleRef.SafeSwapParam<ITimeParameter>(Data, "WAV_XRefLevel_IQ");
                xScalePerDiv.SafeSwapParam<ITimeParameter>(Data, "WAV_XScalePerDiv_IQ");
                xRefPosition.SafeSwapParam<IEnumParameter>(Data, "WAV_XRefPosition_IQ");
                xAutoScale.SafeSwapParam<IBooleanParameter>(Data, "WAV_XAutoScale_IQ");
                XScaleResultChanged(true);
            }
            else
            {
                var rfEnvelopeResultSetVM = viewModel as RfEnvelopeResultSetViewModel;

                xScaleRef.SafeSwapParam<ITimeParameter>(Data, "WAV_XRefLevel_RfEnv");
                xScalePerDiv.SafeSwapParam<ITimeParameter>(Data, "WAV_XScalePerDiv_RfEnv");
                xRefPosition.SafeSwapParam<IEnumParameter>(Data, "WAV_XRefPosition_RfEnv");
                xAutoScale.SafeSwapParam<IBooleanParameter>(Data, "WAV_XAutoScale_RfEnv");

                var rfEnvelopeMetricsResultVM = viewModel as RfEnvelopeMetricsViewModel;
                // Selecting the metrics result hides the X-scale keys. Any other RF envelope view
                // shows them again.
                if (rfEnvelopeMetricsResultVM != null)
                {
                    XScaleResultChanged(false);
                }
                else
                {
                    XScaleResultChanged(true);
                }
            }
        }

        private void XScaleResultChanged(bool isRfEnvWindow)
        {
            // The keys are fetched again here rather than passed in, so the values match whatever
            // Sweep holds at the moment of the call.
            ParamValue xScaleRef = this.ViewData.Sweep.SafeGetValue<ParamValue>("XScaleRef");
            ParamValue xScalePerDiv = this.ViewData.Sweep.SafeGetValue<ParamValue>("XScalePerDiv");
            ParamValue xRefPosition = this.ViewData.Sweep.SafeGetValue<ParamValue>("XScaleRefPos");
            ParamValue xAutoScale = this.ViewData.Sweep.SafeGetValue<ParamValue>("XScaleAuto");
           
            // All four X-scale keys are shown or hidden together.
            xScaleRef.IsVisible = isRfEnvWindow;
            xScalePerDiv.IsVisible = isRfEnvWindow;
            xRefPosition.IsVisible = isRfEnvWindow;
            xAutoScale.IsVisible = isRfEnvWindow;
        }

        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            // Save and recall are built with the same flag pair, false and true, so the two
            // dialogs stay consistent.
            return new SaveViewModel(ViewData,
                this,
                ViewLocator.CreateChild(childName),
                ServiceContext,
                false,
                true);
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new RecallViewModel(ViewData,
                this,
                ViewLocator.CreateChild(childName),
                ServiceContext,
                false,
                true);
        }

        #endregion
    }

    #region IqAnalyzerWaveform
    public class IqAnalyzerWaveformViewModel : WaveformViewModel
    {
        #region Construction
        public IqAnalyzerWaveformViewModel(IMeasurementEx meas, IViewModel parent, global::Keysight.XFramework.Common.Locator locator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(IqAnalyzerWaveformViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Performs the static constructor initialization, including initialization of the ViewModels and HardKeyPanels
        /// </summary>
        protected void Initialize()
        {
            //-The delegation constructor, which initializes the BaseViewModel, sets Measurement, which ViewDataFactory
            //-  uses to link itself to the Measurement.
            //-Result initialization occurs here as the results can be several anonymous inner classes of ResultViewModel
            //-We could move the anonymous class creation to the VM classes but since these don't often differ, 
            //-having it here means we only have to change this class vs subclasses.
            //-Also having it here means that the VM classes are more easily diffable as they are mostly multi context abstractions,
            //-where the result classes are abstract interfaces to a plotter.
            base.Initialize();
            // ViewData must be assigned before the steps below, because result sets, panels and
            // the meas bar all read from it.
            ViewData = new CommonWaveformViewData(this.Measurement, null, ServiceContext).GetInitialized();
            AddResultSets(ViewData);
            AddHardkeyPanels();
            AddMeasBar(Measurement, ServiceContext);
            // The block diagram is added last among the children, just before the saved view state
            // is recalled.
            AddBlockDiagram();
            //Once everything is initialized, then call recall saved user view state
            //This should come after everything is initialized because this state may reference children
            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            // The IQ analyzer uses its own measurement setup panel in place of the base one, under
            // the same "MeasSetup" locator.
            var measSetupVM = new IqaWaveformMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup,
                this,
                ViewLocator.CreateChild("MeasSetup", LocatorTokenFlags.None),
                ServiceContext);

            AddChild(measSetupVM);
        }

        #endregion
    }
    #endregion

    #region PhaseNoiseWaveform
    public class PhaseNoiseWaveformViewModel : WaveformViewModel
    {
        #region Construction
        public PhaseNoiseWaveformViewModel(IMeasurementEx meas, IViewModel parent, global::Keysight.XFramework.Common.Locator locator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(PhaseNoiseWaveformViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Performs the static constructor initialization, including initialization of the ViewModels and HardKeyPanels
        /// </summary>
        protected void Initialize()
        {
            //-The delegation constructor, which initializes the BaseViewModel, sets Measurement, which ViewDataFactory
            //-  uses to link itself to the Measurement.
            //-Result initialization occurs here as the results can be several anonymous inner classes of ResultViewModel
            //-We could move the anonymous class creation to the VM classes but since these don't often differ, 
            //-having it here means we only have to change this class vs subclasses.
            //-Also having it here means that the VM classes are more easily diffable as they are mostly multi context abstractions,
            //-where the result classes are abstract interfaces to a plotter.
            base.Initialize();
            // Phase noise passes no ValuesInfo and keeps the base measurement setup panel.
            ViewData = new PhaseNoiseWaveformViewData(this.Measurement, null, ServiceContext).GetInitialized();
            AddResultSets(ViewData);
            AddHardkeyPanels();
            AddMeasBar(Measurement, ServiceContext);
            AddBlockDiagram();
            //Once everything is initialized, then call recall saved user view state
            //This should come after everything is initialized because this state may reference children
            RecallUserViewState();
        }
        #endregion
    }
    #endregion

    #region WcdmaWaveform
    public class WcdmaWaveformViewModel : WaveformViewModel
    {
        #region Construction
        public WcdmaWaveformViewModel(IMeasurementEx meas, IViewModel parent, global::Keysight.XFramework.Common.Locator locator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(WcdmaWaveformViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Performs the static constructor initialization, including initialization of the ViewModels and HardKeyPanels
        /// </summary>
        protected void Initialize()
        {
            //-The delegation constructor, which initializes the BaseViewModel, sets Measurement, which ViewDataFactory
            //-  uses to link itself to the Measurement.
            //-Result initialization occurs here as the results can be several anonymous inner classes of ResultViewModel
            //-We could move the anonymous class creation to the VM classes but since these don't often differ, 
            //-having it here means we only have to change this class vs subclasses.
            //-Also having it here means that the VM classes are more easily diffable as they are mostly multi context abstractions,
            //-where the result classes are abstract interfaces to a plotter.
            base.Initialize();

            var valueInfo = new ValuesInfo();
            // This flag travels through ValuesInfo to the view data when it is built. The LTE
            // variants pass the same flag.
            valueInfo.MiscItems.Add("UsingExtGainBtsMs", true);
            ViewData = new WcdmaWaveformViewData(this.Measurement, valueInfo, ServiceContext).GetInitialized();
            AddResultSets(ViewData);
            AddHardkeyPanels();
            AddMeasBar(Measurement, ServiceContext);
            AddBlockDiagram();

            //Once everything is initialized, then call recall saved user view state
            //This should come after everything is initialized because this state may reference children
            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            // WCDMA replaces the base measurement setup panel, keeping the "MeasSetup" locator so
            // saved view state still matches.
            var measSetupVM = new WcdmaWaveformMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup,
                this,
                ViewLocator.CreateChild("MeasSetup", LocatorTokenFlags.None),
                ServiceContext);

            AddChild(measSetupVM);
        }
        #endregion
    }
    #endregion

    #region LTE Wav
    public abstract class LteWavViewModel : WaveformViewModel
    {
        #region Construction
        public LteWavViewModel(IMeasurementEx meas, IViewModel parent, global::Keysight.XFramework.Common.Locator locator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(LteWavViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Get the MeasurementBar to add.
        /// </summary>
        protected new void AddMeasBar(IMeasurementEx measurement, ServiceContext serviceContext)
        {
            var measBarVm = new LteWavMeasBarViewModel(this.ViewData,
                this,
                ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.Root),
                serviceContext);

            AddChild(measBarVm);
        }

        #endregion
    }

    #region LteTddWav
    public class LteTddWavViewModel : LteWavViewModel
    {
        #region Construction
        public LteTddWavViewModel(IMeasurementEx meas, IViewModel parent, global::Keysight.XFramework.Common.Locator locator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(LteTddWavViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Performs the static constructor initialization, including initialization of the ViewModels and HardKeyPanels
        /// </summary>
        protected new void Initialize()
        {
            var valueInfo = new ValuesInfo();
            valueInfo.MiscItems.Add("UsingExtGainBtsMs", true);
            // Unlike the other variants, ViewData is built before base.Initialize runs. It is
            // already set when the base setup and the steps below use it.
            ViewData = new LteTddWavViewData(this.Measurement, valueInfo, ServiceContext).GetInitialized();

            //-The delegation constructor, which initializes the BaseViewModel, sets Measurement, which ViewDataFactory
            //-  uses to link itself to the Measurement.
            //-Result initialization occurs here as the results can be several anonymous inner classes of ResultViewModelEx
            //-We could move the anonymous class creation to the VM classes but since these don't often differ, 
            //-having it here means we only have to change this class vs subclasses.
            //-Also having it here means that the VM classes are more easily diffable as they are mostly multi context abstractions,
            //-where the result classes are abstract interfaces to a plotter.
            base.Initialize();
            AddResultSets(ViewData);
            AddHardkeyPanels();
            // This call binds to the LTE meas bar defined in LteWavViewModel, not the base
            // "Waveform MeasBar".
            AddMeasBar(Measurement, ServiceContext);
            AddBlockDiagram();
            //Once everything is initialized, then call recall saved user view state
            //This should come after everything is initialized because this state may reference children
            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            // The LTE TDD setup panel takes the place of the base one under the same locator name.
            var measSetupVM = new LteTddWavMeasSetupHkPanelViewModel(ViewData.MeasSetup,
                this,
                ViewLocator.CreateChild("MeasSetup", LocatorTokenFlags.None),
                ServiceContext);

            AddChild(measSetupVM);
        }

        #endregion
    }
    #endregion

    #region LteFddWav
    public class LteFddWavViewModel : LteWavViewModel
    {
        #region Construction
        public LteFddWavViewModel(IMeasurementEx meas, IViewModel parent, global::Keysight.XFramework.Common.Locator locator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(LteFddWavViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Performs the static constructor initialization, including initialization of the ViewModels and HardKeyPanels
        /// </summary>
        protected new void Initialize()
        {
            var valueInfo = new ValuesInfo();
            valueInfo.MiscItems.Add("UsingExtGainBtsMs", true);
            // As in TDD, ViewData is built before base.Initialize, with the same external gain
            // flag.
            ViewData = new LteFddWavViewData(this.Measurement, valueInfo, ServiceContext).GetInitialized();

            //-The delegation constructor, which initializes the BaseViewModel, sets Measurement, which ViewDataFactory
            //-  uses to link itself to the Measurement.
            //-Result initialization occurs here as the results can be several anonymous inner classes of ResultViewModelEx
            //-We could move the anonymous class creation to the VM classes but since these don't often differ, 
            //-having it here means we only have to change this class vs subclasses.
            //-Also having it here means that the VM classes are more easily diffable as they are mostly multi context abstractions,
            //-where the result classes are abstract interfaces to a plotter.
            base.Initialize();
            AddResultSets(ViewData);
            AddHardkeyPanels();
            // This binds to the LTE meas bar from LteWavViewModel.
            AddMeasBar(Measurement, ServiceContext);
            AddBlockDiagram();
            //Once everything is initialized, then call recall saved user view state
            //This should come after everything is initialized because this state may reference children
            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            // The LTE FDD setup panel takes the place of the base one under the same "MeasSetup"
            // locator.
            var measSetupVM = new LteFddWavMeasSetupHkPanelViewModel(ViewData.MeasSetup,
                this,
                ViewLocator.CreateChild("MeasSetup", LocatorTokenFlags.None),
                ServiceContext);

            AddChild(measSetupVM);
        }
        #endregion
    }
    #endregion
    #endregion
}
