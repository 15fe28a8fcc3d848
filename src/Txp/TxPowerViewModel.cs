/*
 * Provides the shared base for transmit-power measurement view models: the trace and metrics
 * result views, the common hardkey panels, the marker panels and save/recall. Initialize builds a
 * ValuesInfo key map through the virtual InitializeValuesInfo and creates the two result view
 * models and their dual layout. It then assigns ViewData from the abstract CreateViewData.
 * Subclasses call Initialize first and AddHardkeyPanels afterwards, because every panel is built
 * from a section of ViewData; they supply the frequency and measurement-setup panels themselves.
 * The marker panel ties which marker traces can be selected to the max-hold and min-hold state
 * parameters.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.MAC.PhysicsEnums;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using Xsa.Presentation.Utils;
using MeasTxPower = Agilent.SA.Measurements.TxPower;

namespace Xsa.Presentation.Txp
{
    public abstract class TxPowerViewModel : MeasurementViewModelBaseEx
    {
        /// <summary>
        /// Each subclass returns its own view data type, built from the same ValuesInfo that the
        /// trace view model received.
        /// </summary>
        protected abstract MeasurementViewData CreateViewData(ValuesInfo info);

        /// <summary>
        /// The base constructor finishes, including setting the 25 ms interval, before a subclass
        /// constructor body runs, so the interval is already set when a subclass calls Initialize.
        /// </summary>
        public TxPowerViewModel(Agilent.SA.InstInterfaces.IMeasurementEx measurement, IViewModel parent,
            Locator locator, ServiceContext serviceContext) : base(measurement, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof (TxPowerViewModel))
                this.Initialize();

            // setup the timer interval
            Interval = TimeSpan.FromMilliseconds(25);
        }

        /// <summary>
        /// Hides rather than overrides the base Initialize; subclasses reach it through
        /// base.Initialize() from their own Initialize.
        /// </summary>
        protected void Initialize()
        {
            // initialize base class 
            base.Initialize();
            // Initlizes any kind of ViewModels by passing data keyMap
            var info = this.InitializeValuesInfo();
            // trace viewModel
            var traceVM = new TxPowerTraceViewModel(ViewData, info, this, ViewLocator.CreateChild("Graph"),
                ServiceContext) {ResultNumber = 1};
            this.AddChild(traceVM, true);

            // metrics result viewModel
            var metricsResultVM = new TxPowerMetricsResultViewModel(ViewData, this,
                ViewLocator.CreateChild("MetricsResult"), ServiceContext) {ResultNumber = 2};
            this.AddChild(metricsResultVM, true);

            // dual result set
            var result = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("Normal"), ServiceContext);
            // The two fractions add up to 1: a 4U display splits the space 0.5/0.5, any other
            // display 0.65/0.35.
            if (DisplayUtil.Is4U())
                result.SetSize(0.5, 0.5);
            else
                result.SetSize(0.65, 0.35);

            result.ResultSetName = "Normal";
            result.SetResults(new List<ResultViewModelEx> {traceVM, metricsResultVM});

            // add result view models to parent
            this.AddResultView(result);

            // create additional view data after VM has being initialized.
            ViewData = CreateViewData(info);
        }

        /// <summary>
        /// Virtual, so a subclass can call this and append entries, as the GSM view model does;
        /// each entry pairs a view key with a measurement parameter name.
        /// </summary>
        protected virtual ValuesInfo InitializeValuesInfo()
        {
            var info = new ValuesInfo();
            // constant parameters
            info.KeyMap.Add("ViewCenterFreq", "Center Frequency UI");
            // Several view keys map to one measurement parameter: InfoBW and Rbw both go to
            // TXP_InfoBw, and ViewCenterFreq and CenterFrequency both go to Center Frequency UI.
            info.KeyMap.Add("InfoBW", "TXP_InfoBw");
            info.KeyMap.Add("SweepTime", "TXP_SweepTime");
            info.KeyMap.Add("TXP_ActualAcqPoints", "TXP_ActualAcqPoints");
            info.KeyMap.Add("YScalePerDiv", "YScalePerDiv");
            info.KeyMap.Add("YRefValue", "YRefValue");
            info.KeyMap.Add("InputZ", "Impedance");
            info.KeyMap.Add("TXP_MaxHoldTrace", "TXP_MaxHoldTrace");
            info.KeyMap.Add("TXP_MinHoldTrace", "TXP_MinHoldTrace");

            // input related measurements

            info.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            // ReferenceLevel and ScalePerDivision are second names for the YRefValue and
            // YScalePerDiv parameters mapped above.
            info.KeyMap.Add("ReferenceLevel", "YRefValue");
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            info.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            info.KeyMap.Add("YRefPosition", "YRefPosition");
            info.KeyMap.Add("YAutoScaling", "TXP_YAutoScale_RfEnv");
            info.KeyMap.Add("Range", "BBIQ Range Auto");
            info.KeyMap.Add("IRange", "BBIQ I Range");
            info.KeyMap.Add("QRange", "BBIQ Q Range");
            info.KeyMap.Add("QSameAsI", "BBIQ Range QSameAsI");

            AmplitudePanelUtils.AddDefaultKeyMap(info, Data, true);

            info.EnumTypeLists.Add("YAxisUnit", AmplitudePanelUtils.ConstructAntennaAmplitudeUnitEntries());
            var yRefPosition = new List<object>
            {
                MeasTxPower.YRefPosition.Top, MeasTxPower.YRefPosition.Center, MeasTxPower.YRefPosition.Bottom
            };
            info.EnumTypeLists.Add("YRefPosition", yRefPosition);
            info.EnumTypeLists.Add("MechanicalAttenStepEnum", new List<object>
            {
                MechAttenStep.MaxAttenBelowMax, MechAttenStep.MinAttenAboveMin
            });

            // shared state
            info.KeyMap.Add("Rbw", "TXP_InfoBw");
            info.KeyMap.Add("RbwFilterType", "TXP_IFFilterType");
            // The filter type key gets an enum type, whereas YRefPosition gets an explicit list of
            // allowed values.
            info.EnumTypes.Add("RbwFilterType", typeof(RBWType));

            info.KeyMap.Add("Average Number", "Average Number");
            info.KeyMap.Add("Average State", "Average State");
            info.KeyMap.Add("Average Mode", "Average Mode");
            info.KeyMap.Add("Average Type", "Average Type Txp");
            info.KeyMap.Add("TXP_ThresholdLevel", "TXP_ThresholdLevel");
            info.KeyMap.Add("TXP_ThresholdType", "TXP_ThresholdType");
            info.KeyMap.Add("TXP_MeasMethod", "TXP_MeasMethod");
            info.KeyMap.Add("TXP_BurstWidth", "TXP_BurstWidth");
            info.KeyMap.Add("TXP_BurstWidthAuto", "TXP_BurstWidthAuto");

            info.KeyMap.Add("IFGain", "IFGain");
            info.KeyMap.Add("IFGainAuto", "IFGainAuto");

            info.KeyMap.Add("Do Auto Couple Immediate Action",
                "Do Auto Couple Immediate Action");
            info.KeyMap.Add("Measurement Preset Immediate Action",
                "Measurement Preset Immediate Action");

            // view MeasState
            info.KeyMap.Add("SweepMeasure", "Continuous Mode");
            // Restart and Pause map to null, so they name no measurement parameter.
            info.KeyMap.Add("Restart", null);
            info.KeyMap.Add("Pause", null);

            info.KeyMap.Add("XScaleRef", "TXP_XRefLevel_RfEnv");
            info.KeyMap.Add("XScalePerDiv", "TXP_XScalePerDiv_RfEnv");
            info.KeyMap.Add("XScaleRefPos", "TXP_XRefPosition_RfEnv");
            info.KeyMap.Add("XScaleAuto", "TXP_XAutoScale_RfEnv");

            // The X scale reference and per-division values take time unit terminations, like the
            // marker X values the marker factories register.
            info.MiscItems.Add("XScaleRef", UnitTerminations.TimeTerminations);
            info.MiscItems.Add("XScalePerDiv", UnitTerminations.TimeTerminations);

            info.ExcludeKeys.Add("NfeAnnotation");

            return info;
        }

        /// <summary>
        /// Requires ViewData to be assigned already, since each panel reads a section of it; the
        /// frequency and measurement-setup panels come from the subclass.
        /// </summary>
        protected void AddHardkeyPanels()
        {
            AddFrequencyHardkeyPanel();
            AddAmplitudeHardkeyPanel();
            AddSweepHardkeyPanel();
            AddBwHardkeyPanel();
            AddMeasSetupHardkeyPanel();
            AddTraceDetectorHardkeyPanel();
            AddDisplayHardkeyPanel();
            AddMarkerHardkeyPanel();
            AddTriggerHardkeyPanel();
        }

        protected abstract void AddFrequencyHardkeyPanel();

        protected abstract void AddMeasSetupHardkeyPanel();

        /// <summary>
        /// Built from the measurement itself rather than from a ViewData section.
        /// </summary>
        private void AddTraceDetectorHardkeyPanel()
        {
            var traceVM = new TxPowerTraceDetectorHardkeyPanelViewModel(Measurement, this,
                ViewLocator.CreateChild("Trace"), ServiceContext);
            AddChild(traceVM, true);
        }

        private void AddMarkerHardkeyPanel()
        {
            // All three factories register MarkerXValue with the marker time label and time unit
            // terminations, so every marker panel treats the marker X value as a time.
            var settingsFactory = CreateMarkerSettingsFactory();
            var peakSearchFactory = CreateMarkerPeakSearchFactory();
            var propertiesFactory = CreateMarkerPropertiesFactory();
            var factories = new MarkerPanelFactoryBase[] {settingsFactory, peakSearchFactory, propertiesFactory};

            // The same count is passed to the marker panel and bounds the loop below, so both
            // cover the same markers.
            const int markBarGraphNumber = 12;
            var markerHardkeyPanelVM = new MarkersHardkeyPanelViewModel(Measurement, this,
                ViewLocator.CreateChild("Marker"), ServiceContext, factories,
                "SelectedMarker", "MarkerState", markBarGraphNumber);
            // The peak search panel is created from the marker panel, so it can only be added
            // after that panel exists.
            AddChild(markerHardkeyPanelVM, true);

            // add peak search hardkey panel view models to the parent
            AddChild(markerHardkeyPanelVM.CreatePeakSearchHardkeyPanelViewModel(ViewLocator.CreateChild("PeakSearch")),
                true);

            // adjust marker xlabel
            MarkerUIDependencyUtilities.SetupCommonMarkerXLabel(MarkerDepInfos.MarkerType.Delta,
                MarkerDepInfos.MarkerType.DeltaFixed, markerHardkeyPanelVM,
                SoftpanelResources.Methods.MarkerDeltaTime, SoftpanelResources.Methods.MarkerTime);

            // Whether each of the max/min hold traces can be selected is decided within the enum viewvalue's
            // modifier, which depends on the max hold and min hold trace state parameters.
            var maxHoldTraceStateParameter = Data.SafeGet<IBooleanParameter>("TXP_MaxHoldState");
            var minHoldTraceStateParameter = Data.SafeGet<IBooleanParameter>("TXP_MinHoldState");
            // One modifier instance is shared by all twelve marker trace values.
            var vm = new ValueModifier<ParamValue>(paramValue =>
            {
                var enumParamValue = (EnumParamValue) paramValue;
                foreach (var enumMemberInfo in enumParamValue.Values)
                {
                    var isEnabled = true;
                    // Each member's value is cast to MarkerTraceType, and Normal matches no case,
                    // so it stays enabled. For example, max hold on and min hold off leaves Normal
                    // and Max enabled and Min disabled.
                    switch ((MeasTxPower.MarkerTraceType) enumMemberInfo.Value)
                    {
                        case MeasTxPower.MarkerTraceType.Max:
                            isEnabled = maxHoldTraceStateParameter.Value;
                            break;
                        case MeasTxPower.MarkerTraceType.Min:
                            isEnabled = minHoldTraceStateParameter.Value;
                            break;
                    }
                    enumMemberInfo.IsEnabled = isEnabled;
                }

                // Raises one change notification after all member flags are updated.
                paramValue.NotifyChange();
            }, maxHoldTraceStateParameter, minHoldTraceStateParameter);

            // Markers are numbered from 1, so the loop covers markers 1 through 12 inclusive.
            for (var markerNumber = 1; markerNumber <= markBarGraphNumber; markerNumber++)
            {
                var enumParamValue =
                    (EnumParamValue) markerHardkeyPanelVM.GetMarkerViewValue(markerNumber, "MarkerTraceIntNumber");
                enumParamValue.UseParamEnabled = false;
                enumParamValue.Modifier = vm;
            }
        }

        private MarkerPeakSearchPanelFactory CreateMarkerPeakSearchFactory()
        {
            var peakSearchFactory = new MarkerPeakSearchPanelFactory(this.Measurement.DataDictionary);
            peakSearchFactory.RegisterMarkerXKey("MarkerXValue",
                SoftpanelResources.Methods.MarkerTime, Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations));
            peakSearchFactory.RegisterPeakSearchKey("PeakSearchAction");
            // Uses the same ZeroDeltaAction key that the settings factory registers as its
            // zero-delta key.
            peakSearchFactory.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");

            return peakSearchFactory;
        }

        private MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
        {
            var settingsFactory = new MarkerSettingsPanelFactory(this.Measurement.DataDictionary,
                false);
            settingsFactory.RegisterMarkerModeKey("MarkerTypeEnum", new List<object>
            {
                MarkerDepInfos.MarkerType.Normal,
                MarkerDepInfos.MarkerType.Delta,
                MarkerDepInfos.MarkerType.DeltaFixed
            }, MarkerDepInfos.MarkerType.DeltaFixed);

            settingsFactory.RegisterZeroDeltaKey("ZeroDeltaAction");
            settingsFactory.RegisterMarkerXKey("MarkerXValue",
                SoftpanelResources.Methods.MarkerTime, Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations));
            settingsFactory.RegisterAllMarkerOffKey("AllOffAction");
            settingsFactory.RegisterMarkerCouplingKey("CoupleMarkers");

            return settingsFactory;
        }

        private MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory()
        {
            var propertiesFactory = new MarkerPropertiesPanelFactory(this.Measurement.DataDictionary);
            propertiesFactory.RegisterReferenceMarkerKey("ReferenceTo");
            propertiesFactory.RegisterMarkerXKey("MarkerXValue",
                SoftpanelResources.Methods.MarkerTime, Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations));
            // Normal, Max and Min here are the same MarkerTraceType members that the modifier in
            // AddMarkerHardkeyPanel enables or disables.
            propertiesFactory.RegisterMarkerTraceKey("MarkerTraceEnum", 
                new List<object> { MeasTxPower.MarkerTraceType.Normal, MeasTxPower.MarkerTraceType.Max, MeasTxPower.MarkerTraceType.Min },
                false, false);

            return propertiesFactory;
        }

        protected void AddBlockDiagram()
        {
            AddChild(new IQBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram"), ServiceContext, true),
                true);
        }

        protected void AddBwHardkeyPanel()
        {
            AddChild(
                new BwHardkeyPanelViewModel(ViewData.BandWidth, this, ViewLocator.CreateChild("Bandwidth"),
                    ServiceContext),
                true);
        }

        /// <summary>
        /// AddHardkeyPanels calls this with no arguments, so the defaults false and true apply
        /// there.
        /// </summary>
        protected void AddDisplayHardkeyPanel(bool isVisibleTraceAnnot = false, bool isReadonlyTraceAnnot = true)
        {
            var info = new ValuesInfo();
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(info, isVisibleTraceAnnot, isReadonlyTraceAnnot);
            // TXP_BarGraphState is mapped to itself so that TxPowerMeasDisplayViewModel, which
            // receives this same info, finds the key and creates its bar-graph value.
            info.KeyMap.Add("TXP_BarGraphState", "TXP_BarGraphState");

            // The display settings view model goes into info.ViewModels before the display panel
            // is constructed with that info.
            info.ViewModels.Add("MeasDisplayVM",
                new TxPowerMeasDisplayViewModel(this.Measurement, info, this,
                    this.ViewLocator.CreateChild("MeasDisplay"),
                    this.ServiceContext));
            AddChild(
                new DisplayHardkeyPanelViewModel(ViewData.Display, info, this, ViewLocator.CreateChild("Display"),
                    ServiceContext), true);
        }

        protected void AddAmplitudeHardkeyPanel()
        {
            AddChild(
                new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude"),
                    ServiceContext),
                true);
        }

        protected void AddSweepHardkeyPanel()
        {
            // Registers the X-scale view model in the sweep section's values info before the sweep
            // panel is built from that same section.
            ViewData.Sweep.ValuesInfo.ViewModels
                .Add("SweepXScaleVM", new SweepXScalePanelViewModel(ViewData.Sweep, this,
                    ViewLocator.CreateChild("XScale"), ServiceContext));
            AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"),
                ServiceContext), true);
        }

        protected void AddTriggerHardkeyPanel()
        {
            AddChild(
                new TriggerHardkeyPanelViewModel(ViewData.Trigger, this, ViewLocator.CreateChild("Trigger"),
                    ServiceContext), true);
        }

        protected void AddInputOutputHardkeyPanel()
        {
            AddChild(
                new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput"),
                    ServiceContext), true);
        }

        /// <summary>
        /// The save and recall view models are both built over the current ViewData under a child
        /// locator named childName, each with its default view-state flag set to false.
        /// </summary>
        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            return new SaveViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext,
                saveInitDefaultViewStateData: false);
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new RecallViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext,
                recallInitDefaultViewStateData: false);
        }
    }
}
