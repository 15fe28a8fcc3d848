/*
 * Provides the shared graph view model for WLAN EVM trace windows and the marker adapter they read
 * marker values through. The view model treats the x axis as a reference value, a per-division
 * scale and a reference position over ten divisions, and converts both ways between that form and
 * a start/stop range; the y axis works the same way with a reference level. Derived windows run
 * Initialize from their own constructors to fetch the trace, and UpdateResults then pushes it into
 * the first graph trace.
 */
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Measurements.WlanEvm;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Linq.Expressions;
using Xsa.Presentation.Graph;
using Agilent.SA.Types;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    class WlanEvmTraceResultViewModelBase : DemodErrorTraceViewModel
    {
        protected SAListParameter<float> _trace;

        public WlanEvmTraceResultViewModelBase(GraphViewInfo graphViewInfo,
                               IViewDataEx viewData, IViewModel parent, Locator locator,
                               ServiceContext serviceContext) 
			   : base(graphViewInfo, viewData, parent, locator, serviceContext)
        {
            // Only an exact instance of this class initializes here; derived classes call
            // Initialize from their own constructors, so the chain runs once, after every
            // constructor has finished.
            if (this.GetType() == typeof(WlanEvmTraceResultViewModelBase))
                this.Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();

            _trace = Data.SafeGet<SAListParameter<float>>(GraphInfo.TraceName);
        }

        /// <summary>
        /// The axis spans ten divisions, and the reference position decides whether the reference
        /// value is the left edge, the centre or the right edge. Example: reference 0 with 2 per
        /// division gives -10 to 10 for Center and 0 to 20 for Left.
        /// </summary>
        protected override double GetXAxisMax()
        {
            switch (GetXRefPosition())
            {
                case XRefPosition.Left:
                default:
                    return GetXRefValue() + GetXScalePerDiv() * 10;
                case XRefPosition.Center:
                    return GetXRefValue() + GetXScalePerDiv() * 10 / 2;
                case XRefPosition.Right:
                    return GetXRefValue();
            }
        }

        /// <summary>
        /// Mirrors GetXAxisMax; for example, Right with reference 100 and 5 per division gives a
        /// minimum of 50.
        /// </summary>
        protected override double GetXAxisMin()
        {
            switch (GetXRefPosition())
            {
                case XRefPosition.Left:
                default:
                    return GetXRefValue();
                case XRefPosition.Center:
                    return GetXRefValue() - GetXScalePerDiv() * 10 / 2;
                case XRefPosition.Right:
                    return GetXRefValue() - GetXScalePerDiv() * 10;
            }
        }

        private double GetXRefValue()
        {
            return _xScaleRefData.Value;
        }

        private double GetXScalePerDiv()
        {
            return _xScalePerDivData.Value;
        }

        private XRefPosition GetXRefPosition()
        {
         return (XRefPosition)_xScaleRefPosData.Value;
        }
        
        /// <summary>
        /// Center and Bottom carry across to the drawing engine's position type; any other value,
        /// Top included, becomes Top.
        /// </summary>
        protected override Agilent.SA.Types.YRefPosition GetYRefPosition(IEnumParameter yRefPositionParameter)
        {
			switch ((YRefPosition)yRefPositionParameter.Value)
            {
                case YRefPosition.Center:
                    return Agilent.SA.Types.YRefPosition.Center;
                case YRefPosition.Bottom:
                    return Agilent.SA.Types.YRefPosition.Bottom;
                default:
                    return Agilent.SA.Types.YRefPosition.Top;
            }
        }

        /// <summary>
        /// Inverse of the axis getters: the edge or midpoint that the current position anchors
        /// becomes the reference, and a tenth of the span becomes the per-division scale. Example:
        /// 0 to 100 with Center stores 50 and 10, which GetXAxisMin/Max turn back into 0 to 100.
        /// </summary>
        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            double middle;
            switch (GetXRefPosition())
            {
                case XRefPosition.Center:
                    middle = (xStart + xStop) / 2;
                    break;
                case XRefPosition.Right:
                    middle = xStop;
                    break;
                case XRefPosition.Left:
                default:
                    middle = xStart;
                    break;
            }

            _xScaleRefData.Value = middle;
            _xScalePerDivData.Value = (xStop - xStart) / 10;
        }

        /// <summary>
        /// Uses the same scheme as the x axis, but Top and any unknown position anchor on yStop.
        /// Example: -50 to 10 with Bottom stores -50 as the reference level and 6 per division.
        /// </summary>
        protected override void UpdateYRangeOverride(double yStart, double yStop)
        {
            double middle;
            var yRefPosition = (YRefPosition)_yRefPositionData.Value;
            switch (yRefPosition)
            {
                case YRefPosition.Center:
                    middle = (yStart + yStop) / 2;
                    break;
                case YRefPosition.Bottom:
                    middle = yStart;
                    break;
                case YRefPosition.Top:
                default:
                    middle = yStop;
                    break;
            }

            _refLevelData.Value = middle;
            _scalePerDivData.Value = (yStop - yStart) / 10;
        }

        protected override GraphDrawType GetGraphDrawType()
        {
            return GraphDrawType.PlusMinusSymmetric;
        }

        /// <summary>
        /// The attached MarkerAdapter must be a WlanEvmMarkerAdapter or a subclass of it, or the
        /// cast throws InvalidCastException.
        /// </summary>
        protected override object GetMarkerYValue(int index)
        {
            return ((WlanEvmMarkerAdapter)MarkerAdapter).GetMarkerYValue(index);
        }

        /// <summary>
        /// An empty trace leaves the graph untouched; otherwise every point goes to the first
        /// trace, with 0 and 1 where subclasses pass their start and step.
        /// </summary>
        protected override void UpdateResults()
        {
            if (_trace.Value.Length == 0)
                return;
           
            Traces[0].Update(_trace.Value, 0, 1, _trace.Value.Length);
            
            NotifyOfPropertyChange(() => Traces);
        }

    }

    /// <summary>
    /// Maps the generic marker roles onto this measurement's parameter names, and reads marker y
    /// values from the data handler.
    /// </summary>
    public class WlanEvmMarkerAdapter : MarkerAdapter
    {
        protected WlanEVMMarkerDataHandler _markerDataHandler;

        public WlanEvmMarkerAdapter(IViewDataEx viewData, WlanEVMMarkerDataHandler markerDataHandler) :
            base(viewData, false)
        {
            Keys = new KeyNames
            {
                SelectedMarker = "SelectedMarker",
                Mode = "MarkerTypeEnum",
                ReferenceTo = "ReferenceTo",
                XPoint = "MarkerXPosition",
                X = "MarkerXValue",
                Y = "MarkerYValue",
                Z = String.Empty,
                XSetter = "MarkerXValue",
                GraphX = "MarkerAbsX",
                GraphY = "MarkerYValue",
                TableY = String.Empty,
                State = "MarkerState",
                TraceNumber = "MarkerTraceEnum",
                ContinuousPeak = String.Empty,
                Function = String.Empty,
                BandLeft = String.Empty,
                BandRight = String.Empty,
                FunctionWidth = String.Empty,
                DrawCrossLine = String.Empty,
                ZeroDelta = "ZeroDeltaAction",
                SettingsDiagram = "SettingsDiagram"
            };

            _markerDataHandler = markerDataHandler;
        }

        /// <summary>
        /// Returns NaN when the marker is off or no handler was given; otherwise it uses only the
        /// first entry of the handler's absolute y list.
        /// </summary>
        public override double GetGraphY(int index)
        {
            if (!GetState(index))
            {
                return double.NaN;
            }

            if (_markerDataHandler != null)
            {
                var values = _markerDataHandler.GetMarkerAbsYPosList(index);
                return (double)values[0];
            }

            return double.NaN;
        }

        /// <summary>
        /// Follows the same pattern as GetGraphY but reads the handler's marker y list.
        /// </summary>
        public double GetMarkerYValue(int index)
        {
            if (!GetState(index))
            {
                return double.NaN;
            }

            if (_markerDataHandler != null)
            {
                var values = _markerDataHandler.GetMarkerYList(index);
                return (double)values[0];
            }

            return double.NaN;
        }
    }
}
