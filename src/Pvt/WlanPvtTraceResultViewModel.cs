/*
 * Drives the WLAN power-versus-time trace graphs with the same structure as the LTE views. An
 * abstract base converts the WLAN reference-position setting into Y-axis limits and a reference
 * marker. Burst, rise and fall subclasses set ResultNumber, the number of trace slots, the checks
 * in CanUpdateTrace, and which slots take markers. Only the most derived constructor calls
 * Initialize. These classes supply the CanUpdateTrace gate, while the drawing itself is inherited.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using XD = Keysight.SA.Data;
using XData = Xsa.Presentation.Graph.DisplayTrace;
using YType = Agilent.SA.Types.YRefPosition;
using XEXCEPTION = System.ArgumentOutOfRangeException;
using WlanPvt = Agilent.SA.Measurements.WlanPvT;
using Agilent.SA.Vsa;
using Xsa.Presentation.Graph;

namespace Xsa.Presentation.Pvt
{
    /// <summary>
    /// Shares the axis and reference-position logic for all WLAN views and fetches no parameters of
    /// its own.
    /// </summary>
    public abstract class WlanPvtTraceResultViewModel : PvtTraceResultViewModel
    {
        public WlanPvtTraceResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext, Func<string> graphTitleFunc)
            : base(viewData, info, parent, locator, serviceContext, graphTitleFunc)
        {
            // This class is abstract, so the concrete subclass constructor makes the Initialize
            // call.
            if (GetType() == typeof(WlanPvtTraceResultViewModel))
            {
                Initialize(ValuesInfo);
            }
        }

        protected override double GetYAxisMax(XD.IDoubleParameter refLevelData, XD.IDoubleParameter scalePerDivData, XD.IEnumParameter yRefPositionData, int numYDivision)
        {
            double yAxisMax = 0;
            double refLevel = refLevelData.Value;
            double scalePerDiv = scalePerDivData.Value;
            // A missing parameter counts as REFBOTTOM, so refLevel becomes the axis maximum.
            WlanPvt.YRefPosition yRefPosition = yRefPositionData == null ? WlanPvt.YRefPosition.VALUE_SA_MEASUREMENTS_WLANPVT_YREFPOSITION_REFBOTTOM : (WlanPvt.YRefPosition)yRefPositionData.Value;

            switch (yRefPosition)
            {
                case WlanPvt.YRefPosition.VALUE_SA_MEASUREMENTS_WLANPVT_YREFPOSITION_REFTOP:
                    // Example: ref -10, 5 per division and 10 divisions give 40, with refLevel at
                    // the bottom edge.
                    yAxisMax = refLevel + scalePerDiv * numYDivision;
                    break;
                case WlanPvt.YRefPosition.VALUE_SA_MEASUREMENTS_WLANPVT_YREFPOSITION_REFCENTER:
                    // Integer half: 9 divisions add only 4, so ref -10 at 5 per division gives 10.
                    yAxisMax = refLevel + scalePerDiv * (numYDivision / 2);
                    break;
                case WlanPvt.YRefPosition.VALUE_SA_MEASUREMENTS_WLANPVT_YREFPOSITION_REFBOTTOM:
                    yAxisMax = refLevel;
                    break;
                default:
                    // Any unlisted value throws ArgumentOutOfRangeException, with this text as the
                    // parameter name.
                    throw new XEXCEPTION("yRefPosition Max");
            }

            return yAxisMax;
        }

        protected override double GetYAxisMin(XD.IDoubleParameter refLevelData, XD.IDoubleParameter scalePerDivData, XD.IEnumParameter yRefPositionData, int numYDivision)
        {
            double yAxisMin = 0;
            double refLevel = refLevelData.Value;
            double scalePerDiv = scalePerDivData.Value;
            WlanPvt.YRefPosition yRefPosition = yRefPositionData == null ? WlanPvt.YRefPosition.VALUE_SA_MEASUREMENTS_WLANPVT_YREFPOSITION_REFBOTTOM : (WlanPvt.YRefPosition)yRefPositionData.Value;

            switch (yRefPosition)
            {
                case WlanPvt.YRefPosition.VALUE_SA_MEASUREMENTS_WLANPVT_YREFPOSITION_REFTOP:
                    yAxisMin = refLevel;
                    break;
                case WlanPvt.YRefPosition.VALUE_SA_MEASUREMENTS_WLANPVT_YREFPOSITION_REFCENTER:
                    // Uses the same truncated half as the maximum, so 9 divisions give an
                    // 8-division span centred on refLevel.
                    yAxisMin = refLevel - scalePerDiv * (numYDivision / 2);
                    break;
                case WlanPvt.YRefPosition.VALUE_SA_MEASUREMENTS_WLANPVT_YREFPOSITION_REFBOTTOM:
                    // Example: ref -10, 5 per division and 10 divisions give -60.
                    yAxisMin = refLevel - scalePerDiv * numYDivision;
                    break;
                default:
                    throw new XEXCEPTION("yRefPosition Min");
            }

            return yAxisMin;
        }

        protected override YType GetYRefPosition(XD.IEnumParameter yRefPositionParameter)
        {
            // Read without a null check, so the parameter must exist.
            WlanPvt.YRefPosition yrefPos = (WlanPvt.YRefPosition)yRefPositionParameter.Value;

            // Each case names where the axis methods put refLevel: REFTOP at the minimum, hence
            // Bottom, and REFBOTTOM at the maximum, hence Top.
            switch (yrefPos)
            {
                case WlanPvt.YRefPosition.VALUE_SA_MEASUREMENTS_WLANPVT_YREFPOSITION_REFTOP:
                    return YType.Bottom;
                case WlanPvt.YRefPosition.VALUE_SA_MEASUREMENTS_WLANPVT_YREFPOSITION_REFCENTER:
                    return YType.Middle;
                case WlanPvt.YRefPosition.VALUE_SA_MEASUREMENTS_WLANPVT_YREFPOSITION_REFBOTTOM:
                    return YType.Top;
                default:
                    // Other values fall back to Top rather than throwing.
                    return YType.Top;
            }
        }
    }

    /// <summary>
    /// Burst view with three slots: the RF envelope plus max and min hold, the traces its marker
    /// converter accepts.
    /// </summary>
    public class WlanBurstTraceResultViewModel : WlanPvtTraceResultViewModel
    {

        public WlanBurstTraceResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext, Func<string> graphTitleFunc)
            : base(viewData, info, parent, locator, serviceContext,graphTitleFunc)
        {
            if (GetType() == typeof(WlanBurstTraceResultViewModel))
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
            // Three slots: envelope, max hold and min hold.
            get { return 3; }
        }

        protected override void InitializeData(ValuesInfo info)
        {
            base.InitializeData(info);


        }

        protected override void AddAnnotationValue(ValuesInfo info)
        {

            base.AddAnnotationValue(info);
            


        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Band aid")]
        protected override bool CanUpdateTrace()
        {
            // The envelope is always required, and each hold trace only while its switch is on.
            if (!RFEnvelopTraceAvailable ||
                (_maxHoldState.Value && !MaxHoldTraceAvailable) ||
                (_minHoldState.Value && !MinHoldTraceAvailable))
            {
                return false;
            }

            var rfEnvelopeLength = _rfEnvelopeTrace.Value.Length;

            // Fewer than two samples, or an enabled hold whose length differs from the envelope,
            // blocks drawing. All traces drawn together therefore share one length.
            if (rfEnvelopeLength < 2 ||
               (_maxHoldState.Value && _maxHoldTrace.Value.Length != rfEnvelopeLength) ||
               (_minHoldState.Value && _minHoldTrace.Value.Length != rfEnvelopeLength))
            {
                return false;
            }

            return true;
        }

        protected override MarkerAdapter CreateMarkerAdapter(IViewDataEx vd)
        {
            MarkerAdapter ma = base.CreateMarkerAdapter(vd);
            // Only the envelope and the two hold traces take markers; every other index becomes
            // Trace.None.
            ma.TraceNumberConverter = (n) =>
                {
                    switch (n)
                    {
                        case (int)Trace.RFEnvelopTrace:
                            return (int)Trace.RFEnvelopTrace;
                        case (int)Trace.MinHoldTrace:
                            return (int)Trace.MinHoldTrace;
                        case (int)Trace.MaxHoldTrace:
                            return (int)Trace.MaxHoldTrace;
                        default:
                            return (int)Trace.None;
                    }
                };

            return ma;
        }
    }

    /// <summary>
    /// Rise view with a single slot holding the RF envelope.
    /// </summary>
    public class WlanRiseTraceResultViewModel : WlanPvtTraceResultViewModel
    {
        public WlanRiseTraceResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext,Func<string>graphTitleFunc)
            : base(viewData, info, parent, locator, serviceContext,graphTitleFunc)
        {
            if (GetType() == typeof(WlanRiseTraceResultViewModel))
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
            // One slot, the RF envelope.
            get { return 1; }
        }

        protected override void InitializeData(ValuesInfo info)
        {
            base.InitializeData(info);
        }

        protected override void AddAnnotationValue(ValuesInfo info)
        {
            base.AddAnnotationValue(info);        
        }

        protected override bool CanUpdateTrace()
        {
            // Only the envelope is needed, since this view has no hold traces.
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

        protected override MarkerAdapter CreateMarkerAdapter(IViewDataEx vd)
        {
            MarkerAdapter ma = base.CreateMarkerAdapter(vd);
            ma.TraceNumberConverter = (n) =>
                {
                    switch (n)
                    {
                        // The envelope is the only trace that takes markers.
                        case (int)Trace.RFEnvelopTrace:
                            return (int)Trace.RFEnvelopTrace;
                        default:
                            return (int)Trace.None;
                    }
                };

            return ma;
        }
    }

    /// <summary>
    /// Fall view, the same as the rise view except that ResultNumber is Fall.
    /// </summary>
    public class WlanFallTraceResultViewModel : WlanPvtTraceResultViewModel
    {
        public WlanFallTraceResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext, Func<string> graphTitleFunc)
            : base(viewData, info, parent, locator, serviceContext,graphTitleFunc)
        {
            if (GetType() == typeof(WlanFallTraceResultViewModel))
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
            get { return 1; }
        }

        protected override void InitializeData(ValuesInfo info)
        {
            base.InitializeData(info);

        }

        protected override void AddAnnotationValue(ValuesInfo info)
        {
            base.AddAnnotationValue(info);          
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

        protected override MarkerAdapter CreateMarkerAdapter(IViewDataEx vd)
        {
            MarkerAdapter ma = base.CreateMarkerAdapter(vd);
            ma.TraceNumberConverter = (n) =>
                {
                    switch (n)
                    {
                        case (int)Trace.RFEnvelopTrace:
                            return (int)Trace.RFEnvelopTrace;
                        default:
                            return (int)Trace.None;
                    }
                };

            return ma;
        }
    }
}
