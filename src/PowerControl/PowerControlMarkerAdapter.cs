using Agilent.SA.Measurements.VSA;
using Agilent.SA.Vsa;
namespace Xsa.Presentation.PowerControl
{
  using System;

  using Agilent.SA.Measurements;
  using Agilent.SA.Measurements.PowerStep;
  using Keysight.SA.Data;
  using Keysight.XFramework.Presentation;

  /// <summary>
  /// Marker adapter for power-control results. It maps trace numbers to graph traces, maps marker
  /// types to graph modes, and formats Y readouts in degrees for the non-RF case.
  /// </summary>
  public class PowerControlMarkerAdapter : Xsa.Presentation.Graph.MarkerAdapter
  {
    #region declarations
    private bool _isRfEnv;
    #endregion declarations

    // This adaptor could be substantially simplified by only supporting the current measurement (and not the old PCON)
    public PowerControlMarkerAdapter(IViewDataEx viewData, bool isRfEnv)
      : base(viewData, true)
    {
      this._isRfEnv = isRfEnv;
      if (isRfEnv)
      {
        // In the RF case only traces 0 and 1 take markers. Any other number returns -1, which
        // means no trace.
        TraceNumberConverter = n =>
        {
          switch (n)
          {
            case 0:
              return 0;
            case 1:
              return 1;
            default:
              return -1;
          }
        };
      }
      else
      {
        TraceNumberConverter = n =>
        {
          switch (n)
          {
            // The chip phase trace takes markers only while "Chip Phase Trace State" is on. This
            // matches its visibility in the phase view model.
            case 2:
              if (viewData.Data.SafeGet<IBooleanParameter>("Chip Phase Trace State").Value)
              {
                return 2;
              }
              return -1;
            case 3:
              return 3;
            case 4:
              return 4;
            default:
              return -1;
          }
        };
      }
      //
      // Simply set to the name that usually hold the marker readout
      // If a measurement does not provide that parameter, a data proxy must be
      // used.
      //
      this.Keys.SelectedMarker = NameStringMarker.SelectedMarker;
      this.Keys.Mode = NameStringMarker.MarkerType;

      // GraphX is no longer used for the delta marker label, but with floating point rounding, float
      // will be off by a tiny bit. Use the expression for calculating to prvent the rounding issue
      // from printing for the delta marker label.
      this.Keys.GraphX = NameStringMarker.MarkerXValueAbs;
      this.Keys.X = NameStringMarker.MarkerXValue;
      this.Keys.Y = NameStringMarker.MarkerYValue;
      this.Keys.XSetter = NameStringMarker.MarkerXValue;
      this.Keys.GraphY = NameStringMarker.MarkerYValue;
      this.Keys.State = NameStringMarker.MarkerState;
      this.Keys.ReferenceTo = NameStringMarker.RelativeTo;
      // the Peak search for discontinuity is not supported, always the interpolated readout is shown
      this.Keys.ContinuousPeak = string.Empty;
      this.Keys.TraceNumber = NameStringMarker.MarkerTrace;
      this.Keys.XPoint = NameStringMarker.MarkerXPosition;
      // An empty key leaves that marker feature without a backing parameter.
      this.Keys.Function = string.Empty;
      this.Keys.BandLeft = string.Empty;
      this.Keys.BandRight = string.Empty;
      this.Keys.FunctionWidth = string.Empty;
      this.Keys.DrawCrossLine = string.Empty;
      this.ModeConverter = mode =>
        {
          switch (mode)
          {
            case (int)MarkerDepInfos.MarkerType.Normal:
              return Graph.MarkerMode.Normal;
            case (int)MarkerDepInfos.MarkerType.Delta:
              return Graph.MarkerMode.Delta;
            // Band falls through to Off along with TraceOff and any unknown value.
            case (int)MarkerDepInfos.MarkerType.Band:
              // no longer suported in UI, just declare the same as when the traces
              // are off completely.
            case (int)MarkerDepInfos.MarkerType.TraceOff:
              // no corresponding mode
            default:
              return Graph.MarkerMode.Off;
          }
        };
    }

    public override string GetYString(int index)
    {
      // A marker that is off gets an empty readout.
      if (! this.GetState(index))
      {
        return "";
      }
      if (this._isRfEnv)
      {
        return base.GetYString(index);
      }

      var markerY = this.Dictionary.SafeGet<IDoubleParameterArray>(this.Keys.Y);
      string s = markerY[index].FormattedValue;
      return s + " °";
    }

    // needed for discontinuity
    public override double GetGraphY(int markerIndex)
    {
      var markerType = this.Dictionary.SafeGet<IEnumParameterArray>(NameStringMarker.MarkerType);

      // For delta markers the Y value is read straight from the trace at the marker's point
      // position rather than taken from the base class. The base class handles every other marker
      // type.
      if (markerType[markerIndex].Value.Equals(MarkerDepInfos.MarkerType.Delta))
      {
        var traceArray = this.Dictionary.SafeGet<Keysight.SA.Data.SAListParameterArray<double>>(NameStringTrace.TraceArray);
        var fakeMarkerTrace = this.Dictionary.SafeGet<IIntParameterArray>(NameStringMarker.FakeMarkerTrace);
        var fakeMarkerX = this.Dictionary.SafeGet<IDoubleParameterArray>(NameStringMarker.MarkerXPosition);

        // The marker trace value is one-based, so 1 selects traceArray[0].
        var tno = fakeMarkerTrace[markerIndex].Value - 1;
        var trace = traceArray[tno].Value;

        if (trace.Length == 0) { return Double.NaN; }

        // idx as float
        var idxFlt = fakeMarkerX[markerIndex];
        if (Double.IsNaN(idxFlt.Value)) { return Double.NaN; }

        // idx as integer
        var idx = (int)Math.Round(idxFlt.Value);

        // NaN is returned for an empty trace, a NaN position or an index outside the trace, so no
        // point is drawn.
        if (idx < 0 || idx >= trace.Length) { return Double.NaN; }
        return trace[idx];
      }

      return base.GetGraphY(markerIndex);
    }
  }
}
