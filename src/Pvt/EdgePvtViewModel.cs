/*
 * Builds the view-model tree for an EDGE power-versus-time measurement on top of PvtViewModel.
 * Initialize first creates the view data from a ValuesInfo table that renames, excludes and
 * restricts measurement parameters. It then runs the base initialization, sets a 25 ms interval
 * and links the marker-trace choices to the max-hold and min-hold trace settings. The overridden
 * hooks supply the EDGE-specific hardkey panels, annotation bar, metrics and burst, rise, fall and
 * multi-slot result views. Each trace result view gets its own ValuesInfo from GetTraceValuesInfo,
 * with axis parameter names chosen per trace type.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.PvT;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Agilent.SA.MAC.PhysicsEnums;
using Xsa.Presentation.Common;
using Xsa.Presentation.Meas;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using YRefPosition = Agilent.SA.Types.YRefPosition;

namespace Xsa.Presentation.Pvt
{
    /// <summary>
    /// Overrides the PvtViewModel hooks so that panels, result views and marker traces use
    /// EDGE-specific types and parameter names.
    /// </summary>
    public class EdgePvtViewModel: PvtViewModel
    {
        public EdgePvtViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
        : base(measurement, parent, locator, serviceContext)
        {
            // For a derived type GetType() returns that subclass, so this check is false and
            // Initialize is skipped here; Initialize is protected, so a derived class can still
            // reach it.
            if (GetType() == typeof (EdgePvtViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            // ViewData is assigned first because AddTraceStateModifier and every panel and result
            // factory in this class read it.
            ViewData = new EdgePvtViewData(Measurement, InitializeValuesInfo(), ServiceContext).GetInitialized();

            base.Initialize();

            // The five-argument TimeSpan constructor takes days, hours, minutes, seconds and
            // milliseconds, so this value is 25 milliseconds.
            Interval = new TimeSpan(0, 0, 0, 0, 25);
            // Runs after base.Initialize because it reads ViewData.Trace values and the marker
            // properties factory field.
            AddTraceStateModifier();
        }

        /// <summary>
        /// Returns a fresh table each call. KeyMap pairs a key with a second parameter name,
        /// ExcludeKeys drops keys, EnumTypes and EnumTypeLists tie a key to an enum and its allowed
        /// members, and MiscItems and VisibleState carry named flags.
        /// </summary>
        private ValuesInfo InitializeValuesInfo()
        {
            var info = new ValuesInfo();

            info.KeyMap.Add("Average Type", "Average Type PvT"); 
            // The three excluded keys are left out of the view data built from this table.
            info.ExcludeKeys.Add("NoiseCorrections");
            info.ExcludeKeys.Add("BtsClass");
            info.ExcludeKeys.Add("MCBtsClass");

            info.KeyMap.Add("BurstSync", "Burst Sync");
            info.KeyMap.Add("RfSyncDelay", "RFSyncDelay");
            // This pair and PVT_LimitMaskState map to identical names but are still listed in
            // KeyMap.
            info.KeyMap.Add("ReferencePowerLabel", "ReferencePowerLabel");
            info.KeyMap.Add("ReferencePowerType", "PvT_MaskRefPowerType");
            info.KeyMap.Add("ReferencePower", "PvT_MaskRefPower");
            info.KeyMap.Add("ReferencePowerAuto", "PvT_MaskRefPowerAuto");
            info.KeyMap.Add("ReferencePowerOffset", "PvT_MaskRefOffset");
            info.KeyMap.Add("TimeslotLength", "PvT_TimeSlotLength");
            info.KeyMap.Add("PVT_LimitMaskState", "PVT_LimitMaskState");
            info.KeyMap.Add("PVT_InfoBw", "PVT_InfoBw");
            info.KeyMap.Add("RbwFilterType", "PVT_IFFilterType");
            // RbwFilterType is bound to RBWType, and the next two lines limit its choices to two
            // members, Gauss_500_kHz and Gauss_1_MHz, rather than the whole enum.
            info.EnumTypes.Add("RbwFilterType", typeof(RBWType));
            var rbwList = new List<object>(new object[] { RBWType.Gauss_500_kHz, RBWType.Gauss_1_MHz });
            info.EnumTypeLists.Add("RbwFilterType", rbwList);
            info.KeyMap.Add("MaxHoldState", "PVT_MaxHoldState");
            info.KeyMap.Add("MinHoldState", "PVT_MinHoldState");
            info.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            // Named flags read elsewhere: UsingExtGainBtsMs is set on and UsingGateState is set
            // off.
            info.MiscItems.Add("UsingExtGainBtsMs", true);
            info.MiscItems.Add("UsingGateState", false);
            info.VisibleState.Add("GsmBurstSyncAnnotationKey", true);

            //
            // Misc
            //
            info.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            info.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            info.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
            info.KeyMap.Add("IfGainState", "IfPathSelectable");
            info.ExcludeKeys.Add("NfeAnnotation");

            return info;
        }

        private void AddTraceStateModifier()
        {
            // Direct casts throw InvalidCastException if either trace value is not a
            // BooleanParamValue.
            var maxHoldState = (BooleanParamValue)ViewData.Trace.Values["MaxHoldState"];
            var minHoldState = (BooleanParamValue) ViewData.Trace.Values["MinHoldState"];
            // The bounds are inclusive, so twelve marker indices, 0 through 11, each get their own
            // modifier.
            for (int i = 0; i <= 11; i++)
            {
                // Declared inside the loop, so each lambda captures its own markerTrace rather
                // than a variable shared by all iterations.
                var markerTrace = _markerPropertiesFactory.GetMarkerPropertiesTraceViewParameter(i);
                // The lambda reads maxHoldState.Value and minHoldState.Value when it runs, not
                // when it is created. Both values are also passed to the modifier after the
                // lambda.
                markerTrace.Modifier = new ValueModifier<ParamValue>(pv =>
                {
                    // The MaxHold entry is enabled only while the max-hold state is true; the
                    // (bool) unboxing throws if Value holds anything other than a bool.
                    // DisabledErrorMsg supplies the text for the disabled entry.
                    markerTrace.GetMemberInfo(MarkerTraceType_GsmEdge.MaxHold).IsEnabled = (bool) maxHoldState.Value;
                    markerTrace.GetMemberInfo(MarkerTraceType_GsmEdge.MaxHold).DisabledErrorMsg = SoftpanelResources.TxpMaxHoldMessage;
                    // Same rule for MinHold, driven by the min-hold state.
                    markerTrace.GetMemberInfo(MarkerTraceType_GsmEdge.MinHold).IsEnabled = (bool)minHoldState.Value;
                    markerTrace.GetMemberInfo(MarkerTraceType_GsmEdge.MinHold).DisabledErrorMsg = SoftpanelResources.TxpMinHoldMessage;
                }, maxHoldState, minHoldState);
            }
        }


        protected override void AddFrequencyHardkeyPanel()
        {
            // The frequency panel is the GSM one, built from ViewData.Frequency.
            AddChild(new GsmFrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency", 0), ServiceContext));
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            // The measurement setup and trace panels below use EDGE PvT types, each built from its
            // own section of ViewData.
            AddChild(new EdgePvtMeasSetupHkPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup", 0), ServiceContext));
        }

        protected override void AddTraceDetectorHardkeyPanel()
        {
            AddChild(new EdgePvtTraceHardkeyPanelViewModel(ViewData.Trace, this, ViewLocator.CreateChild("Trace", 0), ServiceContext));
        }

        protected override void SetBurstViewSize(DualHorizontalResultViewModel vm)
        {
            // Both halves get 0.5. AddMultiSlotViewModel also calls this method, so the multi-slot
            // view is sized the same way as the burst view.
            vm.SetSize(.5, .5);
        }

        protected override void SetRiseFallViewSize(DualVertHorzResultViewModel vm)
        {
            // All four regions of the rise/fall view get 0.5.
            vm.SetSize(.5, .5, .5, .5);
        }


        /// <summary>
        /// Builds the multi-slot trace and the time-slot metrics and adds both as children. It then
        /// wraps them in a dual horizontal container with the trace first and the metrics second,
        /// names it "Multi-Slot" and registers it as a result view.
        /// </summary>
        protected override void AddMultiSlotViewModel()
        {
            var multiSlot = GetMultiSlotViewModel();
            AddChild(multiSlot);
            var timeSlotMetrics = GetTimeSlotMetricsViewModel();
            AddChild(timeSlotMetrics);
            var multiSlotView = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("Multi-Slot", 0), ServiceContext);
            SetBurstViewSize(multiSlotView);
            multiSlotView.SetName("Multi-Slot");
            multiSlotView.SetResults(new List<ResultViewModelEx> {multiSlot, timeSlotMetrics});
            AddResultView(multiSlotView);
        }


        protected override void AddAnnotationPanel()
        {
            // This is the only child locator in this class created with
            // LocatorTokenFlags.SearchUp; all others pass 0.
            AddChild(new GsmMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.SearchUp), ServiceContext));
        }

        protected override ResultViewModelEx GetMetricsViewModel()
        {
            // The metrics view is built without a ResultNumber, unlike the four trace views.
            return new EdgePvtMetricsResultViewModel(ViewData, this, ViewLocator.CreateChild("MetricsResult", 0), ServiceContext);
        }

        private ResultViewModelEx GetTimeSlotMetricsViewModel()
        {
            return new EdgePvtTimeSlotMetricsResultViewModel(ViewData, this, ViewLocator.CreateChild("TimeSlotMetricsResult", 0), ServiceContext);
        }

        protected override PvtTraceResultViewModel GetBurstViewModel()
        {
            // Each trace view gets the ValuesInfo for its own trace type and a distinct
            // ResultNumber: burst 1, rise 3, fall 4, multi-slot 5.
            return new EdgePvtTraceResultViewModel(ViewData, GetTraceValuesInfo(TraceType.Burst), this, ViewLocator.CreateChild("RfEnvelope", 0), ServiceContext, SoftpanelResources.Methods.Burst) { ResultNumber = 1 };
        }

        protected override PvtTraceResultViewModel GetRiseViewModel()
        {
            return new EdgePvtTraceResultViewModel(ViewData, GetTraceValuesInfo(TraceType.Rise), this, ViewLocator.CreateChild("RiseTraceResult", 0), ServiceContext, SoftpanelResources.Methods.Rise) { ResultNumber = 3 };
        }

        protected override PvtTraceResultViewModel GetFallViewModel()
        {
            return new EdgePvtTraceResultViewModel(ViewData, GetTraceValuesInfo(TraceType.Fall), this, ViewLocator.CreateChild("FallTraceResult", 0), ServiceContext, SoftpanelResources.Methods.Fall) { ResultNumber = 4 };
        }

        private PvtTraceResultViewModel GetMultiSlotViewModel()
        {
            return new EdgePvtTraceResultViewModel(ViewData, GetTraceValuesInfo(TraceType.MultiSlot), this, ViewLocator.CreateChild("MultiSlotTraceResult", 0), ServiceContext, SoftpanelResources.Methods.MultiSlot) {ResultNumber = 5};
        }

        /// <summary>
        /// Returns five entries in this order. The MaxHold and MinHold entries are the ones
        /// AddTraceStateModifier enables or disables.
        /// </summary>
        protected override List<object> CreateMarkerTracesForProperties()
        {
            var markerTraces = new List<object>();
            markerTraces.Add(MarkerTraceType_GsmEdge.RfEnvelope);
            markerTraces.Add(MarkerTraceType_GsmEdge.Rise);
            markerTraces.Add(MarkerTraceType_GsmEdge.Fall);
            markerTraces.Add(MarkerTraceType_GsmEdge.MaxHold);
            markerTraces.Add(MarkerTraceType_GsmEdge.MinHold);
            return markerTraces;
        }

        /// <summary>
        /// Builds a new table on each call, so no two result views share one. Keys common to every
        /// trace type are added first, then the axis keys chosen by the switch, then more shared
        /// entries. A TraceType with no case gets only the shared keys.
        /// </summary>
        private static ValuesInfo GetTraceValuesInfo(TraceType type)
        {
            var traceInfo = new ValuesInfo();

            traceInfo.KeyMap.Add("SampleInterval", "PVT_SampleInterval");
            traceInfo.KeyMap.Add("AllowToShowLimitMask", "PVT_AllowToShowLimitMask");
            traceInfo.KeyMap.Add("RfEnvelopeTrace", "PVT_RfEnvelopeTrace");
            traceInfo.KeyMap.Add("MaxHoldTrace", "PVT_MaxHoldTrace");
            traceInfo.KeyMap.Add("MinHoldTrace", "PVT_MinHoldTrace");
            traceInfo.KeyMap.Add("UpperLimitMaskTrace", "PVT_UpperLimitMaskTrace");
            traceInfo.KeyMap.Add("LowerLimitMaskTrace", "PVT_LowerLimitMaskTrace");
            traceInfo.KeyMap.Add("MaxHoldState", "PVT_MaxHoldState");
            traceInfo.KeyMap.Add("MinHoldState", "PVT_MinHoldState");
            traceInfo.KeyMap.Add("IFFilterShape", "PVT_IFFilterType");
            traceInfo.KeyMap.Add("LimitMaskState", "PVT_LimitMaskState");

            traceInfo.MiscItems["TraceAnnotDefault"] = true;

            // Limits ReferenceLevel to dBm-only units, in line with the single dBm choice for
            // YAxisUnit below.
            traceInfo.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);

            switch (type)
            {
                // Burst and MultiSlot also map XCenterRow1Value and XCenterPopup1; Rise and Fall
                // do not. Burst maps ScalePerDivision to YScalePerDiv, while the other cases use a
                // name specific to their trace type.
                case TraceType.Burst:
                    //
                    // X Axis entries
                    //
                    traceInfo.KeyMap.Add("XScaleRef", "PVT_XRefLevel_RfEnv");
                    traceInfo.KeyMap.Add("XScalePerDiv", "PVT_XScalePerDiv_RfEnv");
                    traceInfo.KeyMap.Add("XScaleRefPos", "PVT_XRefPosition_RfEnv");
                    traceInfo.KeyMap.Add("XScaleAuto", "PVT_XAutoScale_RfEnv");
                    // XLeftPopup1 points at the same parameter as XScaleRef, and XRightPopup1 at
                    // the same one as XScalePerDiv. The other cases follow the same pairing.
                    traceInfo.KeyMap.Add("XLeftPopup1", "PVT_XRefLevel_RfEnv");
                    traceInfo.KeyMap.Add("XRightPopup1", "PVT_XScalePerDiv_RfEnv");
                    traceInfo.KeyMap.Add("XCenterRow1Value", "PVT_XScalePerDiv_RfEnv");
                    traceInfo.KeyMap.Add("XCenterPopup1", "PVT_XScalePerDiv_RfEnv");
                    // Y Axis entries
                    traceInfo.KeyMap.Add("ReferenceLevel", "PVT_YRefLevel_RfEnv");
                    traceInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
                    traceInfo.KeyMap.Add("YRefPosition", "PVT_YRefPosition_RfEnv");
                    traceInfo.KeyMap.Add("YAutoScaling", "PVT_YAutoScale_RfEnv");
                    break;
                case TraceType.Rise:
                    //
                    // X Axis entries
                    //
                    traceInfo.KeyMap.Add("XScaleRef", "PVT_XRefLevel_Rise");
                    traceInfo.KeyMap.Add("XScalePerDiv", "PVT_XScalePerDiv_Rise");
                    traceInfo.KeyMap.Add("XScaleRefPos", "PVT_XRefPosition_Rise");
                    traceInfo.KeyMap.Add("XScaleAuto", "PVT_XAutoScale_Rise");
                    traceInfo.KeyMap.Add("XLeftPopup1", "PVT_XRefLevel_Rise");
                    traceInfo.KeyMap.Add("XRightPopup1", "PVT_XScalePerDiv_Rise");
                    // Y Axis entries
                    traceInfo.KeyMap.Add("ReferenceLevel", "PVT_YRefLevel_Rise");
                    traceInfo.KeyMap.Add("ScalePerDivision", "PVT_YScalePerDiv_Rise");
                    traceInfo.KeyMap.Add("YRefPosition", "PVT_YRefPosition_Rise");
                    traceInfo.KeyMap.Add("YAutoScaling", "PVT_YAutoScale_Rise");
                    break;
                case TraceType.Fall:
                    //
                    // X Axis entries
                    //
                    traceInfo.KeyMap.Add("XScaleRef", "PVT_XRefLevel_Fall");
                    traceInfo.KeyMap.Add("XScalePerDiv", "PVT_XScalePerDiv_Fall");
                    traceInfo.KeyMap.Add("XScaleRefPos", "PVT_XRefPosition_Fall");
                    traceInfo.KeyMap.Add("XScaleAuto", "PVT_XAutoScale_Fall");
                    traceInfo.KeyMap.Add("XLeftPopup1", "PVT_XRefLevel_Fall");
                    traceInfo.KeyMap.Add("XRightPopup1", "PVT_XScalePerDiv_Fall");
                    // Y Axis entries
                    traceInfo.KeyMap.Add("ReferenceLevel", "PVT_YRefLevel_Fall");
                    traceInfo.KeyMap.Add("ScalePerDivision", "PVT_YScalePerDiv_Fall");
                    traceInfo.KeyMap.Add("YRefPosition", "PVT_YRefPosition_Fall");
                    traceInfo.KeyMap.Add("YAutoScaling", "PVT_YAutoScale_Fall");
                    break;
                case TraceType.MultiSlot:
                    //
                    // X Axis entries
                    //
                    traceInfo.KeyMap.Add("XScaleRef", "PVT_XRefLevel_Multi");
                    traceInfo.KeyMap.Add("XScalePerDiv", "PVT_XScalePerDiv_Multi");
                    traceInfo.KeyMap.Add("XScaleRefPos", "PVT_XRefPosition_Multi");
                    traceInfo.KeyMap.Add("XScaleAuto", "PVT_XAutoScale_Multi");
                    traceInfo.KeyMap.Add("XLeftPopup1", "PVT_XRefLevel_Multi");
                    traceInfo.KeyMap.Add("XRightPopup1", "PVT_XScalePerDiv_Multi");
                    traceInfo.KeyMap.Add("XCenterRow1Value", "PVT_XScalePerDiv_Multi");
                    traceInfo.KeyMap.Add("XCenterPopup1", "PVT_XScalePerDiv_Multi");
                    // Y Axis entries
                    traceInfo.KeyMap.Add("ReferenceLevel", "PVT_YRefLevel_Multi");
                    traceInfo.KeyMap.Add("ScalePerDivision", "PVT_YScalePerDiv_Multi");
                    traceInfo.KeyMap.Add("YRefPosition", "PVT_YRefPosition_Multi");
                    traceInfo.KeyMap.Add("YAutoScaling", "PVT_YAutoScale_Multi");
                    break;
            }
            // Added for every trace type: row 2 shows PVT_InfoBw on the left and PVT_IFFilterType
            // in the center.
            traceInfo.KeyMap.Add("XLeftRow2Value", "PVT_InfoBw");
            traceInfo.KeyMap.Add("XLeftPopup2", "PVT_InfoBw");
            traceInfo.KeyMap.Add("XCenterRow2Value", "PVT_IFFilterType");

            traceInfo.KeyMap.Add("InputZ", "Impedance");

            var list = new List<object>();
            list.Add(YRefPosition.Top);
            list.Add(YRefPosition.Center);
            list.Add(YRefPosition.Bottom);
            // YRefPosition here is the aliased Agilent.SA.Types enum, and its choices are limited
            // to Top, Center and Bottom.
            traceInfo.EnumTypes.Add("YRefPosition", typeof(YRefPosition));
            traceInfo.EnumTypeLists.Add("YRefPosition", list);

            var yAxisUnits = new List<object>();
            // Only one unit, dBm, is offered for the Y axis.
            yAxisUnits.Add(AntennaAmplitudeUnit.dBm);
            traceInfo.EnumTypes.Add("YAxisUnit", typeof(AntennaAmplitudeUnit));
            traceInfo.EnumTypeLists.Add("YAxisUnit", yAxisUnits);

            //need to map ResutlWindow RefPosition 0, 1 and 2 to others
            var  refMap = new Dictionary<int, int>();
            // Each position maps to itself: position 1 stays 1 and position 2 stays 2. The map is
            // stored under XRefPosMapKey.
            refMap.Add(0, 0);
            refMap.Add(1, 1);
            refMap.Add(2, 2);
            traceInfo.MiscItems["XRefPosMapKey"] = refMap;

            return traceInfo;
        }
    }
}
