/*
 * Builds the view model tree for a power control measurement. Initialize creates the view data,
 * then the hardkey panels, the measurement bar, the block diagram, five result view models and
 * four paired result views, and finally recalls the saved user view state. The X and Y scale
 * callbacks registered with the Sweep and Amplitude value infos point the shared scale values at
 * either the phase-error or the RF-envelope parameter set, depending on which view reports the
 * change. The view type parameter sets the measurement type through ViewTypeChanged. Initialize
 * must run before any callback fires, since it fills ViewData and the two parameter fields they
 * read.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media.Effects;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.PowerStep;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using MeasDepInfos = Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Measurements.VSA;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.PowerControl
{
    public class PowerControlViewModel : MeasurementViewModelBaseEx
    {
        /// <summary>
        /// Set in Initialize from the "Meas Type" parameter and written by ViewTypeChanged, so it
        /// is null until Initialize has run.
        /// </summary>
        private IEnumParameter _measType;
        /// <summary>
        /// Shared by the phase trace's reference level and scale, and reapplied by
        /// OnYScaleResultSetOrResultChanged whenever the phase-error Y parameters are swapped in.
        /// </summary>
        private readonly Units _degreeUnits = new Units("°");
        /// <summary>
        /// Formats degree values with two decimals, for example 12.3456 is shown as 12.35. It is
        /// paired with _degreeUnits so that the value and converter units match and no conversion
        /// is applied.
        /// </summary>
        private readonly SingleUnitConverter _degreeConverter = new SingleUnitConverter("°", "{0:f2}");
        /// <summary>
        /// Read in ViewTypeChanged to pick the measurement type; it is set in Initialize.
        /// </summary>
        private IEnumParameter _viewType;

        public PowerControlViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator,
            ServiceContext serviceContext) : base(measurement, parent, locator, serviceContext)
        {
            // Initialize runs here only for this exact type, so a derived view model's constructor
            // has to call Initialize itself, after its own setup.
            if (GetType() == typeof(PowerControlViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // The five-argument TimeSpan is days, hours, minutes, seconds and milliseconds, giving
            // an interval of 25 milliseconds.
            Interval = new TimeSpan(0, 0, 0, 0, 25);

            ValuesInfo vi = new ValuesInfo();
            vi.MiscItems.Add("UsingExtGainBtsMs", true);
            // ViewData has to be assigned before the panel and result view models below are built,
            // because each of them reads ViewData or one of its sections.
            ViewData = new PowerControlViewData(Measurement, vi, ServiceContext).GetInitialized();

            AddFrequencyHardkeyPanel();
            AddAmplitudeHardkeyPanel();
            AddBwHardkeyPanel();
            AddSweepHardkeyPanel();
            AddMeasSetupHardkeyPanel();
            AddTriggerHardkeyPanel();
            AddDisplayHardkeyPanel();
            AddMarkerHardkeyPanel();
            AddInputOutputHardkeyPanel();
            AddMeasBar(Measurement, ServiceContext);
            AddBlockDiagram();

            // Result numbers run 1 to 5: power trace 1, slot power 2, PRACH 3, phase trace 4 and
            // phase metrics 5. The locator child names here, such as PowerGraph, are the leaf
            // token names later tested by the scale callbacks.
            PowerTraceResultViewModel powerTrace = new PowerTraceResultViewModel(ViewData, this, ViewLocator.CreateChild(@"PowerGraph"), ServiceContext);
            powerTrace.Name.GetFunction = SoftpanelResources.Methods.Power;
            powerTrace.ResultNumber = 1;
            AddChild(powerTrace);
            
            PhaseTraceResultViewModel phaseTrace = new PhaseTraceResultViewModel(ViewData, this, ViewLocator.CreateChild(@"PhaseGraph"), ServiceContext);
            phaseTrace.Name.GetFunction = SoftpanelResources.Methods.Phase;
            // you need to set the reference level unit and converter because even if they
            // are already set, setting the converter changes the value unit to the converter's unit.
            // you then need to set the value unit to be the same as the converter's so
            // no conversion happens
            phaseTrace.ReferenceLevel.Converter = _degreeConverter;
            phaseTrace.ReferenceLevel.Units = _degreeUnits;
            phaseTrace.ScalePerDivision.Converter = _degreeConverter;
            phaseTrace.ScalePerDivision.Units = _degreeUnits;
            // Result number 4 matches Result4, the last entry of the marker trace list in
            // CreateMarkerPropertiesFactory.
            phaseTrace.ResultNumber = 4;
            AddChild(phaseTrace);

            SlotPowerMetricsViewModel slotPower = new SlotPowerMetricsViewModel(ViewData, this, ViewLocator.CreateChild(@"SlotPowerMetrics"), ServiceContext);
            slotPower.Name.GetFunction = SoftpanelResources.Methods.SlotPowerMetrics;
            slotPower.ResultNumber = 2;
            AddChild(slotPower);

            PrachPowerMetricsViewModel prachMetrics = new PrachPowerMetricsViewModel(ViewData, this, ViewLocator.CreateChild(@"PrachPowerMetrics"), ServiceContext);
            prachMetrics.Name.GetFunction = SoftpanelResources.Methods.PrachPowerMetrics;
            prachMetrics.ResultNumber = 3;
            AddChild(prachMetrics);

            SlotPhaseMetricsViewModel phaseMetrics = new SlotPhaseMetricsViewModel(ViewData, this, ViewLocator.CreateChild(@"SlotPhaseMetrics"), ServiceContext);
            phaseMetrics.Name.GetFunction = SoftpanelResources.Methods.SlotPhaseMetrics;
            phaseMetrics.ResultNumber = 5;
            AddChild(phaseMetrics);
            
            // Each result view pairs one trace with one metrics table. The trace view models are
            // shared: powerTrace appears in three of the four views, and phaseTrace appears in
            // one.
            DualHorizontalResultViewModel resultSetView = CreateResultView(powerTrace, slotPower, @"Slot Power");
            AddResultView(resultSetView);

            DualHorizontalResultViewModel prachResultSetView = CreateResultView(powerTrace, prachMetrics, @"PRACH Power");
            AddResultView(prachResultSetView);

            DualHorizontalResultViewModel phaseResultSetView = CreateResultView(phaseTrace, phaseMetrics, @"Slot Phase");
            AddResultView(phaseResultSetView);

            // Reuses the same power trace and slot power pair as the "Slot Power" view. Its leaf
            // name is not one of the three phase names, so the scale callbacks give it the
            // RF-envelope parameters.
            DualHorizontalResultViewModel combinedResultView = CreateResultView(powerTrace, slotPower, @"Slot Phase Pwr Graph");
            AddResultView(combinedResultView);

            _measType = Data.SafeGet<IEnumParameter>(@"Meas Type");
            AddValue(new DependencyValue(Data, @"measType", true, _measType));

            _viewType = Data.SafeGet<IEnumParameter>(NameStringDisplay.ViewType);
            // ViewTypeChanged is attached as the change action, so a new view type value rewrites
            // _measType, which is registered just above.
            AddValue(new DependencyValue(Data, @"viewType", true, _viewType) {ChangedAction = ViewTypeChanged});

            // Runs last, after all four result views have been added.
            RecallUserViewState();
        }

        /// <summary>
        /// Wraps the trace and metrics view models side by side in a new view. The same viewName is
        /// used for the locator child and for the display name, so a callback's LeafTokenName check
        /// can match a result view by the name given here.
        /// </summary>
        private DualHorizontalResultViewModel CreateResultView(TraceResultViewModelBase traceViewModel, ResultViewModelEx metricsViewModel, string viewName)
        {
            DualHorizontalResultViewModel resultSetView = new DualHorizontalResultViewModel((IViewDataEx)ViewData, this, ViewLocator.CreateChild(viewName), ServiceContext);
            resultSetView.SetResults(new List<ResultViewModelEx> { traceViewModel, metricsViewModel });
            resultSetView.SetName(viewName);

            return resultSetView;
        }

        private void AddFrequencyHardkeyPanel()
        {
            AddChild(new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild(@"Frequency"), ServiceContext));
        }

        private void AddAmplitudeHardkeyPanel()
        {
            ValuesInfo valuesInfo = ViewData.Amplitude.ValuesInfo;
            // The Y-scale callback is registered on the Amplitude value info before the Amplitude
            // panel is built from that same info.
            valuesInfo.Callbacks.Add(@"ResultSetOrResultChanged", new Action<IViewModel>(OnYScaleResultSetOrResultChanged));
            
            AddChild(new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this, ViewLocator.CreateChild(@"Amplitude"), ServiceContext));
        }

        private void AddBwHardkeyPanel()
        {
            AddChild(new BwHardkeyPanelViewModel(ViewData.BandWidth, this, ViewLocator.CreateChild(@"Bandwidth"), ServiceContext));
        }

        private void AddSweepHardkeyPanel()
        {
            // This value info belongs to ViewData.Sweep and is reused by the Sweep panel built
            // below.
            ValuesInfo valuesInfo = ViewData.Sweep.ValuesInfo;
            SettingsPanelViewModelEx xScaleVm = new SweepXScalePanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild(@"XScale"), ServiceContext);
            // The X-scale panel and the callback are both stored in the value info before the
            // Sweep panel is constructed from ViewData.Sweep.
            valuesInfo.ViewModels.Add(@"SweepXScaleVM", xScaleVm);
            valuesInfo.Callbacks.Add(@"ResultSetOrResultChanged", new Action<IViewModel>(OnXScaleResultSetOrResultChanged));

            AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild(@"Sweep"), ServiceContext));
        }

        private void AddInputOutputHardkeyPanel()
        {
            AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild(@"InputOutput"), ServiceContext));
        }

        private void AddMeasSetupHardkeyPanel()
        {
            AddChild(new MeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild(@"MeasSetup"), ServiceContext));
        }

        private void AddTriggerHardkeyPanel()
        {
            AddChild(new TriggerHardkeyPanelViewModel(ViewData.Trigger, this, ViewLocator.CreateChild(@"Trigger"), ServiceContext));
        }

        private void AddDisplayHardkeyPanel()
        {
            // A fresh ValuesInfo, not the one on ViewData.Display, holds the default key map and
            // the meas display view model that the Display panel receives.
            ValuesInfo valuesInfo = new ValuesInfo();
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(valuesInfo, true);

            PowerControlMeasDisplayViewModel measDisplayVm =
                new PowerControlMeasDisplayViewModel(Measurement, this, ViewLocator.CreateChild(@"MeasDisplay"), ServiceContext);
            valuesInfo.ViewModels.Add(@"MeasDisplayVM", measDisplayVm);

            AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, valuesInfo, this, ViewLocator.CreateChild(@"Display"), ServiceContext));
        }

        private void AddMarkerHardkeyPanel()
        {
            MarkerSettingsPanelFactory settingsFactory = CreateMarkerSettingsFactory();
            MarkerPropertiesPanelFactory propertiesFactory = CreateMarkerPropertiesFactory();
            MarkerPeakSearchPanelFactory peakSearchFactory = CreateMarkerPeakSearchFactory();

            // The array order is settings, then peak search, then properties, which differs from
            // the order in which the factories are created above.
            MarkerPanelFactoryBase[] factories = new MarkerPanelFactoryBase[]
            {
                settingsFactory,
                peakSearchFactory,
                propertiesFactory,
            };

            // The trailing 12 is the marker count, which also bounds the loop below, from 1
            // through 12.
            MarkersHardkeyPanelViewModel markerVm = new MarkersHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild(@"Marker"), ServiceContext, factories,
                @"SelectedMarker", @"MarkerState", 12);
            markerVm.SetDefaultMarkerTraceBrushFunc();
            AddChild(markerVm);

            // Peak Search - created via MarkersHardkeyPanelViewModel since it needs some shared state/functionality.
            AddChild(markerVm.CreatePeakSearchHardkeyPanelViewModel(ViewLocator.CreateChild(@"PeakSearch")));

            // We want common x-axis labels for when the marker types: time and delta time are active on different markers
            MarkerUIDependencyUtilities.SetupCommonMarkerXLabel(MeasDepInfos.MarkerType.Delta, MeasDepInfos.MarkerType.Time, markerVm, SoftpanelResources.Methods.MarkerDeltaTime, SoftpanelResources.Methods.MarkerTime);

            // Marker indices here run from 1 to 12 inclusive.
            for (int jj = 1; jj <= 12; jj++)
            {
                EnumParamValue traceValue = (EnumParamValue)markerVm.GetMarkerViewValue(jj, @"MarkerTraceIntNumber");
            }
        }

        private MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
        {
            // The settings, peak search and properties factories all register "MarkerXValue" with
            // the marker time label and time unit terminations, so marker X is entered and shown
            // as a time in every marker panel.
            MarkerSettingsPanelFactory settingsFactory = new MarkerSettingsPanelFactory(Measurement.DataDictionary, false);

            // Only the Off, Delta and Time marker modes are offered for this measurement.
            List<object> traceTypeMask = new List<object> { MeasDepInfos.MarkerType.Off, MeasDepInfos.MarkerType.Delta, MeasDepInfos.MarkerType.Time };

            settingsFactory.RegisterMarkerModeKey(NameStringMarker.MarkerType, traceTypeMask, MeasDepInfos.MarkerType.Time);
            settingsFactory.RegisterZeroDeltaKey(@"ZeroDeltaAction");
            settingsFactory.RegisterMarkerXKey(@"MarkerXValue", SoftpanelResources.Methods.MarkerTime, Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations));
            settingsFactory.RegisterAllMarkerOffKey(@"AllOffAction");
            settingsFactory.RegisterMarkerCouplingKey(NameStringMarker.MarkerCoupleState);
            return settingsFactory;
        }

        private MarkerPeakSearchPanelFactory CreateMarkerPeakSearchFactory()
        {
            MarkerPeakSearchPanelFactory markerPeakSearchFactory = new MarkerPeakSearchPanelFactory(Measurement.DataDictionary);

            markerPeakSearchFactory.RegisterMarkerXKey(@"MarkerXValue", SoftpanelResources.Methods.MarkerTime, Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations));
            markerPeakSearchFactory.RegisterPeakSearchKey(@"PeakSearchAction");
            markerPeakSearchFactory.RegisterDeltaMarkerResetDeltaKey(@"ZeroDeltaAction");

            return markerPeakSearchFactory;
        }

        private MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory()
        {
            MarkerPropertiesPanelFactory markerPropertiesFactory = new MarkerPropertiesPanelFactory(Measurement.DataDictionary);

            markerPropertiesFactory.RegisterReferenceMarkerKey(NameStringMarker.RelativeTo);
            markerPropertiesFactory.RegisterMarkerXKey(@"MarkerXValue", SoftpanelResources.Methods.MarkerTime, Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations));
            
            // The marker trace choices are Off and Result1 through Result4.
            markerPropertiesFactory.RegisterMarkerTraceKey(NameStringMarker.MarkerTrace, new List<object> { EnumMarkerTraceType.Off, EnumMarkerTraceType.Result1, EnumMarkerTraceType.Result2, EnumMarkerTraceType.Result3, EnumMarkerTraceType.Result4 });

            return markerPropertiesFactory;
        }

        protected void AddMeasBar(IMeasurementEx measurement, ServiceContext serviceContext)
        {
            // Reads the measurement and service context from the inherited ViewData and
            // ServiceContext members rather than from its parameters.
            AddChild(new PconMeasBarViewModel(ViewData, this, ViewLocator.CreateChild(@"MeasBarBlockG"), ServiceContext));
        }

        protected void AddBlockDiagram()
        {
            IQBlockDiagramSelector blockDiagram = new IQBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild(@"BlockDiagram"), ServiceContext, true);
            AddChild(blockDiagram);
        }

        private void ViewTypeChanged()
        {
            // Mapping: EnvPwr selects RfBurstEnvelopePower, Freq and PhaseErr both select
            // RfBurstPhase, and any other view type falls back to EnvelopePower.
            switch ((EnumViewType) _viewType.Value)
            {
                case EnumViewType.EnvPwr:
                    _measType.Value = MeasTypeEnum.RfBurstEnvelopePower;
                    break;
                case EnumViewType.Freq:
                case EnumViewType.PhaseErr:
                    _measType.Value = MeasTypeEnum.RfBurstPhase;
                    break;
                default:
                    _measType.Value = MeasTypeEnum.EnvelopePower;
                    break;
            }
        }

        /// <summary>
        /// Called with the view model whose result set or result changed, through the
        /// "ResultSetOrResultChanged" callback registered in AddSweepHardkeyPanel.
        /// </summary>
        private void OnXScaleResultSetOrResultChanged(IViewModel viewModel)
        {
            // example: LeafTokenName = Slot Phase or ResultViewName = PhaseGraph

            ParamValue xScaleRef = ViewData.Sweep.SafeGetValue<ParamValue>(@"XScaleRef");
            ParamValue xScalePer = ViewData.Sweep.SafeGetValue<ParamValue>(@"XScalePerDiv");
            ParamValue xScaleRefPos = ViewData.Sweep.SafeGetValue<ParamValue>(@"XScaleRefPos");
            ParamValue xScaleAuto = ViewData.Sweep.SafeGetValue<ParamValue>(@"XScaleAuto");

            // Matches the "Slot Phase" result view, the PhaseGraph trace and the SlotPhaseMetrics
            // table. Every other leaf, for example "PowerGraph" or "Slot Phase Pwr Graph", takes
            // the RF-envelope branch.
            if ((viewModel.ViewLocator.LeafTokenName == "Slot Phase") || (viewModel.ViewLocator.LeafTokenName == "PhaseGraph") || (viewModel.ViewLocator.LeafTokenName == "SlotPhaseMetrics"))
            {
                xScaleRef.SafeSwapParam<ITimeParameter>(Data, NameStringDisplay.XRefValue_PhaseErr);
                xScalePer.SafeSwapParam<ITimeParameter>(Data, NameStringDisplay.XScalePerDiv_PhaseErr);
                xScaleRefPos.SafeSwapParam<IEnumParameter>(Data, NameStringDisplay.XRefPosition_PhaseErr);
                xScaleAuto.SafeSwapParam<IBooleanParameter>(Data, NameStringDisplay.XAutoScale_PhaseErr);
            }
            else
            {
                xScaleRef.SafeSwapParam<ITimeParameter>(Data, NameStringDisplay.XRefValue_RFEnv);
                xScalePer.SafeSwapParam<ITimeParameter>(Data, NameStringDisplay.XScalePerDiv_RFEnv);
                xScaleRefPos.SafeSwapParam<IEnumParameter>(Data, NameStringDisplay.XRefPosition_RFEnv);
                xScaleAuto.SafeSwapParam<IBooleanParameter>(Data, NameStringDisplay.XAutoScale_RFEnv);
            }
        }

        /// <summary>
        /// The Y-scale counterpart of the X-scale callback. It is registered in
        /// AddAmplitudeHardkeyPanel and uses the same three phase leaf names to choose between the
        /// phase-error and RF-envelope parameters.
        /// </summary>
        private void OnYScaleResultSetOrResultChanged(IViewModel viewModel)
        {
            NumericParamValue yScaleRef = ViewData.Amplitude.SafeGetValue<NumericParamValue>(@"ReferenceLevel");
            NumericParamValue yScalePer = ViewData.Amplitude.SafeGetValue<NumericParamValue>(@"ScalePerDivision");
            ParamValue yScaleRefPos = ViewData.Amplitude.SafeGetValue<ParamValue>(@"YRefPosition");
            ParamValue yScaleAuto = ViewData.Amplitude.SafeGetValue<ParamValue>(@"YAutoScaling");

            if ((viewModel.ViewLocator.LeafTokenName == "Slot Phase") || (viewModel.ViewLocator.LeafTokenName == "PhaseGraph") || (viewModel.ViewLocator.LeafTokenName == "SlotPhaseMetrics"))
            {
                yScaleRef.SafeSwapParam<IDoubleParameter>(Data, NameStringDisplay.YRefValue_PhaseErr);
                // Units and converter are set again after each swap so that the displayed values
                // follow the selected parameter set: degrees with two decimals for phase.
                yScaleRef.Units = _degreeUnits;
                yScaleRef.Converter = _degreeConverter;
                yScalePer.SafeSwapParam<IDoubleParameter>(Data, NameStringDisplay.YScalePerDiv_PhaseErr);
                yScalePer.Units = _degreeUnits;
                yScalePer.Converter = _degreeConverter;
                yScaleRefPos.SafeSwapParam<IEnumParameter>(Data, NameStringDisplay.YRefPosition_PhaseErr);
                yScaleAuto.SafeSwapParam<IBooleanParameter>(Data, NameStringDisplay.YAutoScale_PhaseErr);
            }
            else
            {
                yScaleRef.SafeSwapParam<IDoubleParameter>(Data, NameStringDisplay.YRefValue_RFEnv);
                // The RF-envelope branch uses dBm with two decimals for the reference level and dB
                // with one decimal for the scale per division.
                yScaleRef.Units = UnitTerminations.DbmOnlyUnits;
                yScaleRef.Converter = new NumericConverter(Units.dBm, 2);
                yScalePer.SafeSwapParam<IDoubleParameter>(Data, NameStringDisplay.YScalePerDiv_RFEnv);
                yScalePer.Units = UnitTerminations.DbUnits;
                yScalePer.Converter = new NumericConverter(new Units("dB"), 1);
                yScaleRefPos.SafeSwapParam<IEnumParameter>(Data, NameStringDisplay.YRefPosition_RFEnv);
                yScaleAuto.SafeSwapParam<IBooleanParameter>(Data, NameStringDisplay.YAutoScale_RFEnv);
            }
            // Only the reference level and scale per division are notified after the swap, since
            // those are the two values whose units and converters changed; the position and
            // auto-scale values are not.
            yScaleRef.NotifyChange();
            yScalePer.NotifyChange();
        }
        
        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            // Save and recall are built from ViewData cast to IViewDataEx, under a locator child
            // named by the caller, and both take the same false and true flags.
            return new SaveViewModel((IViewDataEx)ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, false, true);
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new RecallViewModel((IViewDataEx)ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, false, true);
        }
    }
}
