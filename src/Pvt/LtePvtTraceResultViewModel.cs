/*
 * Drives the LTE power-versus-time trace graphs. An abstract base turns the measurement's
 * reference-position setting into Y-axis limits and a reference marker, and fills the RF envelope
 * and 70us RMS traces. Burst, rise and fall subclasses set ResultNumber, the number of trace
 * slots, the data checks that gate drawing, and which slots take markers. Each concrete
 * constructor calls Initialize only when it is the most derived type, so only one constructor in
 * the chain makes the call. UpdateResults pushes arrays into Traces, sets visibility, and then
 * raises one change notification for Traces.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using XData = Xsa.Presentation.Graph.DisplayTrace;
using YType = Agilent.SA.Types.YRefPosition;
using XEXCEPTION = System.ArgumentOutOfRangeException;
using LtePvT = Agilent.SA.Measurements.LtePvT;
using XD = Keysight.SA.Data;
using Agilent.SA.Vsa;
using Xsa.Presentation.Graph;

namespace Xsa.Presentation.Pvt
{
    /// <summary>
    /// Holds the LTE parameters that the burst, rise and fall views share: link type, the 70us RMS
    /// switch and the full-span 70us RMS samples.
    /// </summary>
    public abstract class LtePvtTraceResultViewModel : PvtTraceResultViewModel
    {
        /// <summary>
        /// Read only through IsDownlink, which casts its Value to LteLinkType, so it must be
        /// fetched before IsDownlink is evaluated.
        /// </summary>
        private XD.IEnumParameter _linkType;
        protected XD.IBooleanParameter _power70usRMSTraceState;
        /// <summary>
        /// Full-span 70us RMS samples. The base update draws only the first rfEnvelopeLength
        /// points, and only when the array is at least that long.
        /// </summary>
        protected XD.SAListParameter<float> _entireRf70usRMStrace;
        /// <summary>
        /// True only when the link type equals the downlink value. The 70us RMS trace is drawn only
        /// in that case.
        /// </summary>
        protected bool IsDownlink { get { return (Agilent.SA.Types.LteLinkType)_linkType.Value == Agilent.SA.Types.LteLinkType.VALUE_SA_PHYSICS_LTEDEMOD_LTELINKTYPE_DOWNLINK; } }

        public LtePvtTraceResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext, Func<string>graphTitleFunc)
            : base(viewData, info, parent, locator, serviceContext,graphTitleFunc)
        {
            // This class is abstract, so the exact-type test never matches here; each concrete
            // subclass constructor makes the Initialize call instead.
            if (GetType() == typeof(LtePvtTraceResultViewModel))
            {
                Initialize(ValuesInfo);
            }
        }

        protected override void InitializeData(ValuesInfo info)
        {
            // Base parameters are fetched first, then the three LTE ones by their data names.
            base.InitializeData(info);

            _linkType = Data.SafeGet<XD.IEnumParameter>("DemodLTELinkType");
            _power70usRMSTraceState = Data.SafeGet<XD.IBooleanParameter>("PVT_70usRMSTraceState");
            _entireRf70usRMStrace = Data.SafeGet<XD.SAListParameter<float>>("PVT_EntireRf70usRMSTrace");
        }

        protected override double GetYAxisMax(XD.IDoubleParameter refLevelData, XD.IDoubleParameter scalePerDivData, XD.IEnumParameter yRefPositionData, int numYDivision)
        {
            double yAxisMax = 0;
            double refLevel = refLevelData.Value;
            double scalePerDiv = scalePerDivData.Value;
            // A missing reference-position parameter is treated as REFBOTTOM, which makes refLevel
            // the top of the axis.
            LtePvT.YRefPosition yRefPosition = yRefPositionData == null ? LtePvT.YRefPosition.VALUE_SA_PHYSICS_LTEPVT_YREFPOSITION_REFBOTTOM : (LtePvT.YRefPosition)yRefPositionData.Value;

            switch (yRefPosition)
            {
                case LtePvT.YRefPosition.VALUE_SA_PHYSICS_LTEPVT_YREFPOSITION_REFTOP:
                    // Example: refLevel 0, scalePerDiv 10 and 10 divisions give a maximum of 100,
                    // so refLevel sits at the bottom edge.
                    yAxisMax = refLevel + scalePerDiv * numYDivision;
                    break;
                case LtePvT.YRefPosition.VALUE_SA_PHYSICS_LTEPVT_YREFPOSITION_REFCENTER:
                    // Integer division: with 11 divisions only 5 are added, so ref 0 and 10 per
                    // division give 50.
                    yAxisMax = refLevel + scalePerDiv * (numYDivision / 2);
                    break;
                case LtePvT.YRefPosition.VALUE_SA_PHYSICS_LTEPVT_YREFPOSITION_REFBOTTOM:
                    yAxisMax = refLevel;
                    break;
                default:
                    // Any value outside the three cases throws ArgumentOutOfRangeException, with
                    // this text as the parameter name.
                    throw new XEXCEPTION("yRefPosition Max");
            }

            return yAxisMax;
        }

        protected override double GetYAxisMin(XD.IDoubleParameter refLevelData, XD.IDoubleParameter scalePerDivData, XD.IEnumParameter yRefPositionData, int numYDivision)
        {
            double yAxisMin = 0;
            double refLevel = refLevelData.Value;
            double scalePerDiv = scalePerDivData.Value;
            LtePvT.YRefPosition yRefPosition = yRefPositionData == null ? LtePvT.YRefPosition.VALUE_SA_PHYSICS_LTEPVT_YREFPOSITION_REFBOTTOM : (LtePvT.YRefPosition)yRefPositionData.Value;

            switch (yRefPosition)
            {
                case LtePvT.YRefPosition.VALUE_SA_PHYSICS_LTEPVT_YREFPOSITION_REFTOP:
                    yAxisMin = refLevel;
                    break;
                case LtePvT.YRefPosition.VALUE_SA_PHYSICS_LTEPVT_YREFPOSITION_REFCENTER:
                    // Uses the same truncated half as GetYAxisMax, so 11 divisions at 10 each span
                    // ref-50 to ref+50, ten divisions in all.
                    yAxisMin = refLevel - scalePerDiv * (numYDivision / 2);
                    break;
                case LtePvT.YRefPosition.VALUE_SA_PHYSICS_LTEPVT_YREFPOSITION_REFBOTTOM:
                    // Example: ref 0, 10 per division and 10 divisions give -100, so the axis runs
                    // from -100 up to the reference at the top.
                    yAxisMin = refLevel - scalePerDiv * numYDivision;
                    break;
                default:
                    throw new XEXCEPTION("yRefPosition Min");
            }

            return yAxisMin;
        }

        protected override YType GetYRefPosition(XD.IEnumParameter yRefPositionParameter)
        {
            // There is no null check here, unlike in the axis methods, so the parameter must be
            // present.
            LtePvT.YRefPosition yrefPos = (LtePvT.YRefPosition)yRefPositionParameter.Value;

            // Each case names where the axis methods put refLevel. REFTOP makes it the minimum,
            // hence Bottom; REFBOTTOM makes it the maximum, hence Top.
            switch (yrefPos)
            {
                case LtePvT.YRefPosition.VALUE_SA_PHYSICS_LTEPVT_YREFPOSITION_REFTOP:
                    return YType.Bottom;
                case LtePvT.YRefPosition.VALUE_SA_PHYSICS_LTEPVT_YREFPOSITION_REFCENTER:
                    return YType.Middle;
                case LtePvT.YRefPosition.VALUE_SA_PHYSICS_LTEPVT_YREFPOSITION_REFBOTTOM:
                    return YType.Top;
                default:
                    // Unrecognized values fall back to Top instead of throwing.
                    return YType.Top;
            }
        }

        protected override void UpdateResults()
        {
            // When CanUpdateTrace fails, the whole refresh is skipped and every slot keeps its
            // previous data and visibility.
            if (!CanUpdateTrace())
            {
                return;
            }

            var rfEnvelopeLength = _rfEnvelopeTrace.Value.Length;
            // The same length is passed as both count arguments, and the 70us RMS trace below uses
            // this length too.
            Traces[(int)Trace.RFEnvelopTrace].Update(_rfEnvelopeTrace.Value, -0.0001, _sampleInterval.Value, rfEnvelopeLength, rfEnvelopeLength);
            Traces[(int)Trace.RFEnvelopTrace].IsVisible = true;

            // The envelope length is passed in so the 70us RMS trace is drawn over the same number
            // of points.
            Update70usRMSTrace(rfEnvelopeLength);

            // Raised once, after all slots have been updated.
            NotifyOfPropertyChange(() => Traces);
        }

        /// <summary>
        /// The burst view overrides this with exact length checks and an off-power limit line.
        /// </summary>
        protected virtual void Update70usRMSTrace(int rfEnvelopeLength)
        {
            // All five conditions must hold. A longer RMS array is drawn only up to
            // rfEnvelopeLength; a shorter or missing one hides the slot.
            if (_power70usRMSTraceState.Value && IsDownlink && _entireRf70usRMStrace != null && _entireRf70usRMStrace.Value != null && _entireRf70usRMStrace.Value.Length >= rfEnvelopeLength)
            {
                // Slot 1 is the second of the two slots in the rise and fall views, and their
                // marker converters map Entire70usRMSLevelTrace to it.
                Traces[1].Update(_entireRf70usRMStrace.Value, -0.0001, _sampleInterval.Value, rfEnvelopeLength, rfEnvelopeLength);
                Traces[1].IsVisible = true;
            }
            else
            {
                Traces[1].IsVisible = false;
            }
        }
    }

    /// <summary>
    /// Burst view with seven slots. Besides the envelope it updates max and min hold, the upper
    /// limit mask, the 70us RMS trace and the off-power limit line.
    /// </summary>
    public class LteBurstTraceResultViewModel : LtePvtTraceResultViewModel
    {
        /// <summary>
        /// Count of active component carriers, used in the annotation text.
        /// </summary>
        XD.IIntParameter _numActiveCC;
        /// <summary>
        /// When false, the envelope is hidden and its availability is not checked before updating.
        /// </summary>
        XD.IBooleanParameter _burstTraceState;

        public LteBurstTraceResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext, Func<string> graphTitleFunc)
            : base(viewData, info, parent, locator, serviceContext,graphTitleFunc)
        {
            // Runs Initialize only for an exact LteBurstTraceResultViewModel, after all base
            // constructor bodies have run.
            if (GetType() == typeof(LteBurstTraceResultViewModel))
            {
                Initialize(ValuesInfo);
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            // Marks this view as the burst result once base setup has returned.
            ResultNumber = (int)ResultType.Burst;
        }

        protected override int TotalTraceNum
        {
            // Seven slots. Every Trace index written in this class must fall within this count.
            get { return 7; }
        }

        protected override void InitializeData(ValuesInfo info)
        {
            base.InitializeData(info);

            _burstTraceState = Data.SafeGet<XD.IBooleanParameter>("PVT_BurstTraceState");
            _numActiveCC = Data.SafeGet<XD.IIntParameter>("Multi-Carrier Active CC Number");
            // Fetched here for the burst view's off-power limit line, which Update70usRMSTrace
            // draws.
            _offPowerLimitMaskTrace = Data.SafeGet<XD.SAListParameter<float>>("PVT_OffPowerLimitMaskLine");
        }

        protected override void AddAnnotationValue(ValuesInfo info)
        {
            base.AddAnnotationValue(info);        

            // The value is added only when the layout defines XRightRow2_2Value, but it is
            // registered under the key XRightRow2Value.
            if (info.KeyMap.ContainsKey("XRightRow2_2Value"))
            {
                AddValue(new ComputedValue<string>(Data, "XRightRow2Value", true, _numActiveCC)
                {
                    GetFunction
                        = () =>
                        {
                            // Recomputed when _numActiveCC changes. A count of 0 or 1 uses the
                            // ActiveCCs resource and larger counts use ActiveCC; for example, 3
                            // gives ActiveCC, a space and 3.
                            return _numActiveCC.Value <= 1
                                   ? SoftpanelResources.ActiveCCs + " " + _numActiveCC.Value.ToString()
                                   : SoftpanelResources.ActiveCC + " " + _numActiveCC.Value.ToString();
                        }
                });
            }
        }
        protected override void AddGraphRefreshActionValues()
        {
            base.AddGraphRefreshActionValues();

            // Each switch is watched only if its parameter was found. A change to it calls
            // UpdateDisplaySyncRootTimeStamp.
            if (_burstTraceState != null)
            {
                AddValue(new DependencyValue(Data, "PVT_BurstTraceState", true, _burstTraceState)
                {
                    ChangedAction = () => UpdateDisplaySyncRootTimeStamp()
                });
            }

            if (_power70usRMSTraceState != null)
            {
                AddValue(new DependencyValue(Data, "PVT_70usRMSTraceState", true, _power70usRMSTraceState)
                {
                    ChangedAction = () => UpdateDisplaySyncRootTimeStamp()
                });
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Band aid")]
        protected override void UpdateResults()
        {
            // Returns early if any trace that will be drawn has no data. The envelope is checked
            // only when burst display is on, the holds only when enabled, the upper limit mask
            // always, and the full 70us RMS trace only on downlink with its switch on.
            if ((_burstTraceState.Value && !RFEnvelopTraceAvailable) ||
                (_maxHoldState.Value && !MaxHoldTraceAvailable) ||
                (_minHoldState.Value && !MinHoldTraceAvailable) ||
                (!UpperLimitMaskTraceAvailable) || (IsDownlink && _power70usRMSTraceState.Value && !EntireRf70usRMStraceAvailable))
            {
                return;
            }


            // Every other trace array is compared against this length.
            var rfEnvelopeLength = _rfEnvelopeTrace.Value.Length;

            // Fewer than two samples, or a shown trace whose length differs from the envelope,
            // skips the update and leaves earlier traces as they are.
            if (rfEnvelopeLength < 2 ||
               (_upperLimitMaskTrace.Value.Length != rfEnvelopeLength) ||
               (_maxHoldState.Value && _maxHoldTrace.Value.Length != rfEnvelopeLength) ||
               (_minHoldState.Value && _minHoldTrace.Value.Length != rfEnvelopeLength))
            {
                return;
            }

            if (_burstTraceState.Value)
            {
                Traces[(int)Trace.RFEnvelopTrace].Update(_rfEnvelopeTrace.Value, -0.0001, _sampleInterval.Value, rfEnvelopeLength, rfEnvelopeLength);
                Traces[(int)Trace.RFEnvelopTrace].IsVisible = true;
            }
            else
            {
                Traces[(int)Trace.RFEnvelopTrace].IsVisible = false;
            }

            // Visibility follows the switch on every pass, but the data is rewritten only while
            // the trace is shown.
            Traces[(int)Trace.MaxHoldTrace].IsVisible = _maxHoldState.Value;
            if (_maxHoldState.Value)
            {
                Traces[(int)Trace.MaxHoldTrace].Update(_maxHoldTrace.Value, -0.0001, _sampleInterval.Value, rfEnvelopeLength, rfEnvelopeLength);
            }

            Traces[(int)Trace.MinHoldTrace].IsVisible = _minHoldState.Value;
            if (_minHoldState.Value)
            {
                Traces[(int)Trace.MinHoldTrace].Update(_minHoldTrace.Value, -0.0001, _sampleInterval.Value, rfEnvelopeLength, rfEnvelopeLength);
            }

            // The upper limit line needs both the mask switch and the allow flag, while its array
            // was length-checked above regardless.
            Traces[(int)Trace.UpperLimitLine].IsVisible = _limitMaskState.Value && _allowToShowLimitMask.Value;
            if (_limitMaskState.Value && _allowToShowLimitMask.Value)
            {
                Traces[(int)Trace.UpperLimitLine].Update(_upperLimitMaskTrace.Value,
                                    -0.0001, _sampleInterval.Value, rfEnvelopeLength, rfEnvelopeLength);
            }

            // Dispatches to the burst override below.
            Update70usRMSTrace(rfEnvelopeLength);

            NotifyOfPropertyChange(() => Traces);
        }

        /// <summary>
        /// Unlike the base version, this requires exact length equality and a matching off-power
        /// mask. On a mismatch it returns without touching visibility, so both slots keep their
        /// previous state.
        /// </summary>
        protected override void Update70usRMSTrace(int rfEnvelopeLength)
        {
            if (_power70usRMSTraceState.Value && IsDownlink)
            {
                if (_entireRf70usRMStrace.Value.Length != rfEnvelopeLength ||
                    _offPowerLimitMaskTrace == null || _offPowerLimitMaskTrace.Value == null ||
                    _offPowerLimitMaskTrace.Value.Length != rfEnvelopeLength)
                {
                    return;
                }

                // The fail flag is read by name on each update. It must be a boolean parameter,
                // since the as cast gives null otherwise and Value is read directly.
                XD.IBooleanParameter offPowerFail = Data["PVT_OffPower_Fail"] as XD.IBooleanParameter;

                // On failure, the 70us trace's draw data takes the off-power limit line as its
                // upper alternate limit; otherwise upper and lower are both set to -1. View must
                // be a PvtTraceResultView for these casts.
                if (offPowerFail.Value)        
                {            
                    ((PvtTraceResultView)View).TraceControl.DrawEngine.CData[(int)Trace.Entire70usRMSLevelTrace].AltLimitTraceUpper = (int)Trace.OffPowerLimitLine;
                    ((PvtTraceResultView)View).TraceControl.DrawEngine.CData[(int)Trace.Entire70usRMSLevelTrace].AltLimitTraceLower = -1;
                }
                else
                {
                    ((PvtTraceResultView)View).TraceControl.DrawEngine.CData[(int)Trace.Entire70usRMSLevelTrace].AltLimitTraceUpper = -1;
                    ((PvtTraceResultView)View).TraceControl.DrawEngine.CData[(int)Trace.Entire70usRMSLevelTrace].AltLimitTraceLower = -1;
                }

                // Both traces use the envelope's sample count and interval, so they line up with
                // it on the time axis.
                Traces[(int)Trace.Entire70usRMSLevelTrace].Update(_entireRf70usRMStrace.Value, -0.0001, _sampleInterval.Value, rfEnvelopeLength, rfEnvelopeLength);
                Traces[(int)Trace.OffPowerLimitLine].Update(_offPowerLimitMaskTrace.Value, -0.0001, _sampleInterval.Value, rfEnvelopeLength, rfEnvelopeLength);
                Traces[(int)Trace.OffPowerLimitLine].LabelText = "Off Power Limit";

                Traces[(int)Trace.Entire70usRMSLevelTrace].IsVisible = true;
                Traces[(int)Trace.OffPowerLimitLine].IsVisible = true;
            }
            else
            {
                Traces[(int)Trace.Entire70usRMSLevelTrace].IsVisible = false;
                Traces[(int)Trace.OffPowerLimitLine].IsVisible = false;
            }
        }

        /// <summary>
        /// True for a non-null parameter whose array holds at least two samples.
        /// </summary>
        bool EntireRf70usRMStraceAvailable
        {
            get { return _entireRf70usRMStrace != null && (_entireRf70usRMStrace.Value.Length >= 2); }
        }

        protected override MarkerAdapter CreateMarkerAdapter(IViewDataEx vd)
        {
            MarkerAdapter ma = base.CreateMarkerAdapter(vd);
            // Only these six indices take markers, each mapped to itself; every other index
            // becomes Trace.None.
            ma.TraceNumberConverter = (n) =>
                {
                    switch (n)
                    {
                        case (int)Trace.RFEnvelopTrace:
                            return (int)Trace.RFEnvelopTrace;
                        case (int)Trace.UpperLimitLine:
                            return (int)Trace.UpperLimitLine;
                        case (int)Trace.LowerLimitLine:
                            return (int)Trace.LowerLimitLine;
                        case (int)Trace.MinHoldTrace:
                            return (int)Trace.MinHoldTrace;
                        case (int)Trace.MaxHoldTrace:
                            return (int)Trace.MaxHoldTrace;
                        case (int)Trace.Entire70usRMSLevelTrace:
                            return (int)Trace.Entire70usRMSLevelTrace;
                        default:
                            return (int)Trace.None;
                    }
                };

            return ma;
        }

        string GetActiveCCText()
        {
            // Builds the same text as the annotation lambda above, with the same threshold of 1.
            return _numActiveCC.Value <= 1
                ? SoftpanelResources.ActiveCCs + " " + _numActiveCC.Value.ToString()
                : SoftpanelResources.ActiveCC + " " + _numActiveCC.Value.ToString();

        }
    }

    /// <summary>
    /// Rise view with two slots: the RF envelope, and the 70us RMS trace in slot 1.
    /// </summary>
    public class LteRiseTraceResultViewModel : LtePvtTraceResultViewModel
    {
        public LteRiseTraceResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext, Func<string> graphTitleFunc)
            : base(viewData, info, parent, locator, serviceContext,graphTitleFunc)
        {
            // Only the most derived constructor makes the call, so setup runs once.
            if (GetType() == typeof(LteRiseTraceResultViewModel))
            {
                Initialize(ValuesInfo);
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            // Marks this view as the rise result once base setup has returned.
            ResultNumber = (int)ResultType.Rise;
        }

        protected override int TotalTraceNum
        {
            // Two slots: the envelope plus slot 1, which the base Update70usRMSTrace writes.
            get { return 2; }
        }

        protected override MarkerAdapter CreateMarkerAdapter(IViewDataEx vd)
        {
            MarkerAdapter ma = base.CreateMarkerAdapter(vd);
            ma.TraceNumberConverter = (n) =>
                {
                    switch (n)
                    {
                        case (int)Trace.RFEnvelopTrace:
                            return (int)Trace.RFEnvelopTrace;
                        case (int)Trace.Entire70usRMSLevelTrace:
                            // Mapped to 1 rather than its own enum value, because this view has
                            // two slots and the base update draws the RMS trace in slot 1.
                            return 1;
                        default:
                            return (int)Trace.None;
                    }
                };

            return ma;
        }

        protected override bool CanUpdateTrace()
        {
            // Only the envelope is required. The 70us trace has its own checks in
            // Update70usRMSTrace.
            if (!RFEnvelopTraceAvailable)
            {
                return false;
            }

            var rfEnvelopeLength = _rfEnvelopeTrace.Value.Length;
            // Fewer than two samples counts as no data.
            if (rfEnvelopeLength < 2)
            {
                return false;
            }

            return true;
        }
        protected override void AddGraphRefreshActionValues()
        {
            base.AddGraphRefreshActionValues();

            // Watches the 70us switch, which decides whether slot 1 is visible.
            if (_power70usRMSTraceState != null)
            {
                AddValue(new DependencyValue(Data, "PVT_70usRMSTraceState", true, _power70usRMSTraceState)
                {
                    ChangedAction = () => UpdateDisplaySyncRootTimeStamp()
                });
            }
        }
    }

    /// <summary>
    /// Fall view with the same two-slot layout, marker mapping and checks as the rise view; only
    /// ResultNumber differs.
    /// </summary>
    public class LteFallTraceResultViewModel : LtePvtTraceResultViewModel
    {
        public LteFallTraceResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext, Func<string> graphTitleFunc)
            : base(viewData, info, parent, locator, serviceContext,graphTitleFunc)
        {
            if (GetType() == typeof(LteFallTraceResultViewModel))
            {
                Initialize(ValuesInfo);
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            // Marks this view as the fall result once base setup has returned.
            ResultNumber = (int)ResultType.Fall;
        }

        protected override int TotalTraceNum
        {
            get { return 2; }
        }

        protected override MarkerAdapter CreateMarkerAdapter(IViewDataEx vd)
        {
            MarkerAdapter ma = base.CreateMarkerAdapter(vd);
            ma.TraceNumberConverter = (n) =>
                {
                    switch (n)
                    {
                        case (int)Trace.RFEnvelopTrace:
                            return (int)Trace.RFEnvelopTrace;
                        case (int)Trace.Entire70usRMSLevelTrace:
                            // Slot 1 holds the 70us RMS trace, just as in the rise view.
                            return 1;
                        default:
                            return (int)Trace.None;
                    }
                };

            return ma;
        }

        protected override bool CanUpdateTrace()
        {
            if (!RFEnvelopTraceAvailable)
            {
                return false;
            }

            var rfEnvelopeLength = _rfEnvelopeTrace.Value.Length;
            // Fewer than two samples counts as no data.
            if (rfEnvelopeLength < 2)
            {
                return false;
            }

            return true;
        }
        protected override void AddGraphRefreshActionValues()
        {
            base.AddGraphRefreshActionValues();

            if (_power70usRMSTraceState != null)
            {
                AddValue(new DependencyValue(Data, "PVT_70usRMSTraceState", true, _power70usRMSTraceState)
                {
                    ChangedAction = () => UpdateDisplaySyncRootTimeStamp()
                });
            }
        }
    }
}
