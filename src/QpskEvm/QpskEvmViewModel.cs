/*
 * Assembles the QPSK EVM measurement screen. It creates the view data, adds result views, hardkey
 * panels, the meas bar and the block diagram as children, and then restores saved UI state. The
 * results form two sets: an IQ Polar set holding metrics and the polar trace, and an IQ Error set
 * holding magnitude error, phase error, EVM and short metrics, numbered 1 to 6 in the order they
 * are created. Every child reads the shared ViewData, so it must exist before anything else is
 * built. The marker panels share a chip-based marker X key whose label and precision follow each
 * marker's mode and trace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.QpskEvm;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.ADemod;

namespace Xsa.Presentation.QpskEvm
{
    public class QpskEvmViewModel : MeasurementViewModelBaseEx
    {
        public QpskEvmViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // Initialize runs here only when the runtime type is exactly this class. A subclass
            // therefore has to call Initialize itself once its own constructor has set up its
            // state.
            if (GetType() == typeof (QpskEvmViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Order matters here. ViewData is created before the results and panels that read it, and
        /// RecallUserViewState comes last so the saved state is applied to children that already
        /// exist.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            // Create ViewData
            var info = new ValuesInfo();
            // Passes the UsingExtGainBtsMs flag into the view data's ValuesInfo. The resulting
            // ViewData is what every child below reads.
            info.MiscItems.Add("UsingExtGainBtsMs", true);
            ViewData = new QpskEvmViewData(Measurement, info, ServiceContext).GetInitialized();

            Interval = new TimeSpan(0, 0, 0, 0, 25); // Throttling at 40 hz

            // Build View
            AddResults();
            AddHardkeyPanels();
            AddMeasBar();
            AddBlockDiagram();

            // Restore UI state from user data
            RecallUserViewState();
        }

        private void AddResults()
        {
            AddIqPolarView();
            AddIqErrorView();
        }

        private void AddIqPolarView()
        {
            // The metrics pane reads the "IQPolarMetrics" result and is number 1. The polar trace
            // is number 2, and the IQ Error set continues from 3 to 6.
            var metricsViewModel = new QpskEvmMetricsViewModel<QpskEvmMetricsView>(ViewData, this, ViewLocator.CreateChild("Metrics"), ServiceContext, "IQPolarMetrics", SoftpanelResources.Methods.Metrics);
            metricsViewModel.ResultNumber = 1;
            AddChild(metricsViewModel);

            var polarViewModel = new QpskEvmPolarTraceViewModel(ViewData, this, ViewLocator.CreateChild("Polar"), ServiceContext);
            polarViewModel.ResultNumber = 2;
            AddChild(polarViewModel);

            // Adding the child view models and then listing the same two objects in SetResults
            // places them as the two panes of this set, metrics first.
            var resultSetViewModel = new DualVerticalResultViewModel(ViewData, this, ViewLocator.CreateChild("IQ Polar Graph"), ServiceContext);
            resultSetViewModel.SetName(@"IQ Polar Graph");
            resultSetViewModel.SetResults(new List<ResultViewModelEx>
            {
                metricsViewModel,
                polarViewModel
            });

            AddResultView(resultSetViewModel);
            // The pane sizes 0.35 and 0.65 are set only on 4U displays. Other displays keep the
            // set's default sizes.
            if (DisplayUtil.Is4U())
            {
                resultSetViewModel.SetSize(0.35, 0.65);
            }
        }

        private void AddIqErrorView()
        {
            // Each GraphViewInfo names the result, the trace, the unit and converter for each
            // axis, the marker X labels and the parameter names for the scale settings. Magnitude
            // error is shown in percent with two decimals and its X axis in chips.
            // MarkerTraceNumber (3 here) is set separately from ResultNumber (3), and the two do
            // not stay equal for the other graphs.
            var magErrorInfo = new DemodErrorTraceViewModel.GraphViewInfo
            {
                ResultName = @"MagError",
                GraphTitle = SoftpanelResources.Methods.MagError,
                TraceName = "QPSK EVM Mag Error Vector",
                YScaleUnits = new Units("%"),
                YScaleConverter = new PercentConverter("{0:f2}"),
                XScaleUnit = SoftpanelResources.ChipsUnit,
                MarkerXLabelFunc = SoftpanelResources.Methods.MarkerChipTime,
                MarkerDeltaXLabelFunc = SoftpanelResources.Methods.MarkerChipDeltaTime,
                MarkerTraceNumber = 3,
                YRef = "YScaleRefMag",
                YScalePerDiv = "YScaleDivMag",
                YRefPos = "YScaleRefPosMag",
                XRef = "XScaleRefMag",
                XScalePerDiv = "XScaleDivMag",
                XRefPos = "XScaleRefPosMag"
            };
            var magErrorViewModel = new IqErrorTraceViewModel(magErrorInfo, ViewData, this, ViewLocator.CreateChild("MagError"), ServiceContext);
            magErrorViewModel.ResultNumber = 3;
            AddChild(magErrorViewModel);

            // Phase error uses degrees with two decimals, MarkerTraceNumber 4, and its own Phase
            // scale parameters.
            var phaseErrorInfo = new DemodErrorTraceViewModel.GraphViewInfo
            {
                ResultName = @"PhaseError",
                GraphTitle = SoftpanelResources.Methods.PhaseError,
                TraceName = "QPSK EVM Phase Error Vector",
                YScaleUnits = new Units("°"),
                YScaleConverter = new SingleUnitConverter("°", "{0:f2}"),
                XScaleUnit = SoftpanelResources.ChipsUnit,
                MarkerXLabelFunc = SoftpanelResources.Methods.MarkerChipTime,
                MarkerDeltaXLabelFunc = SoftpanelResources.Methods.MarkerChipDeltaTime,
                MarkerTraceNumber = 4,
                YRef = "YScaleRefPhase",
                YScalePerDiv = "YScaleDivPhase",
                YRefPos = "YScaleRefPosPhase",
                XRef = "XScaleRefPhase",
                XScalePerDiv = "XScaleDivPhase",
                XRefPos = "XScaleRefPosPhase"
            };
            var phaseErrorViewModel = new IqErrorTraceViewModel(phaseErrorInfo, ViewData, this, ViewLocator.CreateChild("PhaseError"), ServiceContext);
            phaseErrorViewModel.ResultNumber = 4;
            AddChild(phaseErrorViewModel);

            // This EVM graph uses the Evm scale names that QpskEvmViewData maps for the Amplitude
            // Y scale and the Sweep X scale, so those hardkey panels control this graph. Its
            // MarkerTraceNumber is 2 while its ResultNumber is 5.
            var evmInfo = new DemodErrorTraceViewModel.GraphViewInfo()
            {
                ResultName = @"Evm",
                GraphTitle = SoftpanelResources.Methods.EVM,
                TraceName = "QPSK EVM EVM Vector",
                YScaleUnits = new Units("%"),
                YScaleConverter = new PercentConverter("{0:f2}"),
                XScaleUnit = SoftpanelResources.ChipsUnit,
                MarkerXLabelFunc = SoftpanelResources.Methods.MarkerChipTime,
                MarkerDeltaXLabelFunc = SoftpanelResources.Methods.MarkerChipDeltaTime,
                MarkerTraceNumber = 2,
                YRef = "YScaleRefEvm",
                YScalePerDiv = "YScaleDivEvm",
                YRefPos = "YScaleRefPosEvm",
                XRef = "XScaleRefEvm",
                XScalePerDiv = "XScaleDivEvm",
                XRefPos = "XScaleRefPosEvm"
            };
            var evmViewModel = new IqErrorTraceViewModel(evmInfo, ViewData, this, ViewLocator.CreateChild("Evm"), ServiceContext);
            evmViewModel.ResultNumber = 5;
            AddChild(evmViewModel);

            // This is the same metrics view model type as pane 1, but with the short view, the
            // "IQErrorMetrics" result and the small-sized label.
            var shortIqErrorMetricsViewModel = new QpskEvmMetricsViewModel<QpskEvmShortMetricsView>(ViewData, this, ViewLocator.CreateChild("ShortMetrics"), ServiceContext, "IQErrorMetrics", SoftpanelResources.Methods.SmallSizedMetrics);
            shortIqErrorMetricsViewModel.ResultNumber = 6;
            AddChild(shortIqErrorMetricsViewModel);

            var resultSetViewModel = new QuadResultViewModel(ViewData, this, ViewLocator.CreateChild("IQ Error"), ServiceContext);
            resultSetViewModel.SetName(@"IQ Error");
            resultSetViewModel.SetResults(new List<ResultViewModelEx>
            {
                magErrorViewModel,
                phaseErrorViewModel,
                evmViewModel,
                shortIqErrorMetricsViewModel,
            });
            AddResultView(resultSetViewModel);
        }

        /// <summary>
        /// Panel view models are placed into the view data's MiscItems or ViewModels before the
        /// panel that uses them is constructed: the Y-scale VM before the Amplitude panel, and the
        /// XScale VM before the Sweep panel. The Trace key gets a blank panel.
        /// </summary>
        private void AddHardkeyPanels()
        {
            ((AmplitudeViewData)ViewData.Amplitude).ValuesInfo.MiscItems.Add("AmplitudeYScaleVM", new QpskEvmYScalePanelViewModel(((AmplitudeViewData)ViewData.Amplitude).YScale, this));
            AddChild(new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude"), ServiceContext));
            AddChild(new BwHardkeyPanelViewModel(ViewData.BandWidth, this, ViewLocator.CreateChild("Bandwidth"), ServiceContext));

            var displayInfo = new ValuesInfo();
            // The display panel takes the default display key map plus a QPSK-specific
            // MeasDisplayVM built on ViewData.Display.
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(displayInfo, false, true);
            displayInfo.ViewModels.Add("MeasDisplayVM", new QpskEvmMeasDisplayViewModel(ViewData.Display, this));
            AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, displayInfo, this, ViewLocator.CreateChild("Display"), ServiceContext));

            AddChild(new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"), ServiceContext));
            
            AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput"), ServiceContext));

            AddMarkerHardkeyPanel();

            AddChild(new QpskEvmMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext));

            ((SweepViewData)ViewData.Sweep).ValuesInfo.ViewModels.Add("XScale", new SweepIqErrorXScalePanelViewModel((SweepViewData)ViewData.Sweep, this));
            
            AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"), ServiceContext));
            AddChild(new BlankHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Trace"), ServiceContext));
            AddChild(new TriggerHardkeyPanelViewModel(ViewData.Trigger, this, ViewLocator.CreateChild("Trigger"), ServiceContext));
        }

        private void AddMarkerHardkeyPanel()
        {
            // Three marker panel factories are set up, one each for mode, peak search and
            // properties, all reading the measurement's DataDictionary.
            var modePanelFactory = new MarkerSettingsPanelFactory(Measurement.DataDictionary, false);
            modePanelFactory.RegisterMarkerModeKey("MarkerTypeEnum", new List<object>
            {
                MarkerDepInfos.MarkerType.Normal,
                MarkerDepInfos.MarkerType.Delta,
                MarkerDepInfos.MarkerType.Band
            }, MarkerDepInfos.MarkerType.Band, null);
            modePanelFactory.RegisterZeroDeltaKey("ZeroDeltaAction");
            modePanelFactory.RegisterAllMarkerOffKey("AllOffAction");
            modePanelFactory.RegisterMarkerCouplingKey("CoupleMarkers");

            var peakSearchPanelFactory = new MarkerPeakSearchPanelFactory(Measurement.DataDictionary);
            peakSearchPanelFactory.RegisterPeakSearchKey("PeakSearchAction");
            peakSearchPanelFactory.RegisterNextPeakKey("NextPeakAction");
            peakSearchPanelFactory.RegisterNextPeakRightKey("NextPeakRightAction");
            peakSearchPanelFactory.RegisterNextPeakLeftKey("NextPeakLeftAction");
            peakSearchPanelFactory.RegisterMinimumPeakKey("MinSearchAction");
            peakSearchPanelFactory.RegisterPeakToPeakSearchKey("PeakToPeakAction");
            // ZeroDeltaAction is registered in both the mode factory and the peak search factory,
            // so the same action is reachable from either panel.
            peakSearchPanelFactory.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");

            var propertiesPanelFactory = new MarkerPropertiesPanelFactory(Measurement.DataDictionary);
            propertiesPanelFactory.RegisterReferenceMarkerKey("ReferenceTo");
            // Markers can be placed on any of the four traces: IQ polar, magnitude error, phase
            // error or EVM.
            propertiesPanelFactory.RegisterMarkerTraceKey("MarkerTraceEnum", new List<object>
            {
                MarkerTrace.IQPolar,
                MarkerTrace.MagError,
                MarkerTrace.PhaseError,
                MarkerTrace.EVM
            });

            MarkerPanelFactoryBase[] panelFactories =
            {
                modePanelFactory,
                peakSearchPanelFactory,
                propertiesPanelFactory
            };

            // Each factory gets the same marker X key, labelled as chip time, with a chips unit
            // and a converter that starts at 0 decimals.
            foreach (var panelFactoryBase in panelFactories)
            {
                panelFactoryBase.RegisterMarkerXKey("MarkerChip", SoftpanelResources.Methods.MarkerChipTime, new Units(SoftpanelResources.ChipsUnit), new NumericConverter(new Units(SoftpanelResources.ChipsUnit), precision:0));
            }

            var markerViewModel = new MarkersHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Marker"), ServiceContext, panelFactories);
            AddChild(markerViewModel);

            // The peak search panel is created through the marker view model instead of being
            // built separately.
            AddChild(markerViewModel.CreatePeakSearchHardkeyPanelViewModel(ViewLocator.CreateChild("PeakSearch")));

            // To dynamically figure X scale label and converter using the correct local Marker Trace enum and marker trace
            for (int i = 1; i <= markerViewModel.TotalMarkerNumber; i++ )
            {
                // For each marker from 1 to TotalMarkerNumber, the mode and trace values are
                // fetched once and passed to the modifier as its inputs.
                var markerModeViewValue = markerViewModel.GetMarkerViewValue(i, "MarkerModeEnum");
                var markerTraceViewValue = markerViewModel.GetMarkerViewValue(i, "MarkerTraceIntNumber");
                foreach (var markerX in markerViewModel.GetMarkerViewValuesList(i, "MarkerX").Cast<NumericParamValue>())
                {
                    // The modifier sets the marker X label to chip delta time in Delta mode and to
                    // chip time otherwise. It shows 2 decimals on the IQ polar trace and 0 on the
                    // others, so 1.25 chips reads "1.25" on IQ polar and "1" on EVM. NotifyChange
                    // then pushes the new label and format to the display.
                    markerX.Modifier = new ValueModifier<ParamValue>(
                        (paramValue) =>
                        {
                            paramValue.LabelFunc = ((MarkerDepInfos.MarkerType)markerModeViewValue.Value == MarkerDepInfos.MarkerType.Delta) ? SoftpanelResources.Methods.MarkerChipDeltaTime : SoftpanelResources.Methods.MarkerChipTime;
                            ((NumericConverter)paramValue.Converter).Precision = ((MarkerTrace)markerTraceViewValue.Value == MarkerTrace.IQPolar) ? 2 : 0;
                            paramValue.NotifyChange();
                        }, markerModeViewValue, markerTraceViewValue);
                }
            }
        }

        private void AddMeasBar()
        {
            AddChild(new MeasBarViewModelStandard(ViewData, this, ViewLocator.CreateChild("MeasBar"), ServiceContext));
        }

        private void AddBlockDiagram()
        {
            AddChild(new IQBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram"), ServiceContext));
        }
    }
}
