/*
 * Adapts LTE EVM measurement markers to the graph marker layer. The constructor maps generic
 * marker keys onto measurement parameter names and installs a converter from the measurement's
 * marker type values to graph marker modes. Per-marker getters read an IMarkerView from the
 * display interface and format X, Z, Y, band power and band span as text. They return empty text
 * or -1 when the interface is missing or the marker is hidden. Shared X and Y format helpers keep
 * precision and unit prefixes consistent across the table, readout and band results.
 */
using Xsa.Presentation.Graph;

using Agilent.SA.Measurements.LteAdvEvm;
using Agilent.SA.Measurements.VSA;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Agilent.SA.Vsa;
using Keysight.SA.Data;
using MarkerMode = Xsa.Presentation.Graph.MarkerMode;

namespace Xsa.Presentation.Evm
{
    public class LteEvmMarkerAdapter : MarkerAdapter
    {
        /// <summary>
        /// Fetched once in the constructor and possibly null; every per-marker getter checks it
        /// first and falls back to a default result instead of failing.
        /// </summary>
        ILteaMeasurementDisplay _measInterface;

        public LteEvmMarkerAdapter(IViewDataEx viewData)
            : base(viewData, false)
        {
            _measInterface = Measurement.GetInterface<ILteaMeasurementDisplay>();

            // Keys tell the base class which parameters to read; entries set to string.Empty mark
            // features left unmapped here. For example, GetWing returns Off when Function is
            // empty.
            Keys = new KeyNames
            {
                SelectedMarker = NameStringMarker.SelectedMarker,
                Mode = NameStringMarker.MarkerMode,
                ReferenceTo = NameStringMarker.MarkerRef,
                XPoint = string.Empty,
                X = NameStringMarker.MarkerXScpi,
                Y = NameStringMarker.MarkerY,
                Z = NameStringMarker.MarkerZScpi,
                XSetter = string.Empty,
                GraphX = "MarkerAbsX",
                GraphY = NameStringMarker.MarkerY,
                TableY = NameStringMarker.MarkerY,
                State = NameStringMarker.MarkerState,
                TraceNumber = NameStringMarker.MarkerTraceNum,
                ContinuousPeak = NameStringMarker.MarkerTrackPeak,
                Function = NameStringMarker.MarkerBandType,
                BandLeft = NameStringMarker.MarkerBandLeft,
                BandRight = NameStringMarker.MarkerBandRight,
                FunctionWidth = NameStringMarker.MarkerBandSpan,
                DrawCrossLine = string.Empty,
                ZeroDelta = "ZeroDeltaAction",
                SettingsDiagram = "SettingsDiagram",
                ZIndex = string.Empty,
            };

            // The measurement reports the mode as an integer, so each MarkerType case is cast for
            // comparison; an unknown value raises a debug assert and maps to Off rather than
            // throwing.
            ModeConverter = (mode) => {
                switch (mode)
                {
                    case (int)Agilent.SA.Measurements.VSA.MarkerType.Normal:
                        return Presentation.Graph.MarkerMode.Normal;
                    case (int)Agilent.SA.Measurements.VSA.MarkerType.Delta:
                        return Presentation.Graph.MarkerMode.Delta;
                    case (int)Agilent.SA.Measurements.VSA.MarkerType.Off:
                        return Presentation.Graph.MarkerMode.Off;
                    case (int)Agilent.SA.Measurements.VSA.MarkerType.Fixed:
                        return Presentation.Graph.MarkerMode.Fixed;
                    default:
                        AssertUtil.DebugAssert(typeof(MarkerAdapter).ToString(), false, "Unknown MarkerType type", "Unknown MarkerType type: " + mode);
                        return Graph.MarkerMode.Off;
                }
            };
        }

        /// <summary>
        /// Uses relative values; for a complex Y, real and imaginary parts are joined by two spaces
        /// and both use the shorter 4-digit precision instead of 5.
        /// </summary>
        public override string GetTableYString(int index)
        {
            if (_measInterface == null)
                return string.Empty;
            IMarkerView marker = _measInterface.Markers[index];
            if (!marker.IsVisible)
                return string.Empty;
            bool imag = marker.IsYImag;
            string str = YFormat(marker.YRelative, marker.YRelativeUnit, imag);
            if (marker.IsYImag)
            {
                str += "  ";
                str += YFormat(marker.YImagRelative, marker.YRelativeUnit, imag);
            }
            return str;
        }

        /// <summary>
        /// When the marker has a Z value, it comes before X, separated by two spaces; each is
        /// formatted with its own resolution and unit.
        /// </summary>
        public string GetXString(int index)
        {
            if (_measInterface == null)
                return string.Empty;
            IMarkerView marker = _measInterface.Markers[index];
            if (!marker.IsVisible)
                return string.Empty;
            string str = string.Empty;
            if (marker.IsZ)
            {
                str += XFormat(marker.ZRelative, marker.ZResolution, marker.ZUnit);
                str += "  ";
            }
            return str + XFormat(marker.XRelative, marker.XDataResolution, marker.XUnit);
        }

        /// <summary>
        /// Band power is reported only while the band function is on; the value and its unit come
        /// from the trace's custom info for this marker index.
        /// </summary>
        public string GetBandResult(int index)
        {
            if (_measInterface == null)
                return string.Empty;
            IMarkerView marker = _measInterface.Markers[index];
            if (!marker.IsVisible || marker.CalcBandTypeValue == MarkerBandType.Off)
                return string.Empty;
            double result;
            string unit;
            marker.Trace.CustomInfo.BndPwrResultAt((short)index, out result, out unit);
            return YFormat(result, unit);
        }
        /// <summary>
        /// Reads the band type from the Function parameter array in the dictionary rather than from
        /// the marker view, so it does not depend on the display interface.
        /// </summary>
        public override MarkerWingType GetWing(int index)
        {
            if (Keys.Function == string.Empty)
                return MarkerWingType.Off;

            IEnumParameterArray param = Dictionary.SafeGet<IEnumParameterArray>(Keys.Function);
            switch ((MarkerBandType)param[index].Value)
            {
                case MarkerBandType.Power:
                    return MarkerWingType.Power;
                case MarkerBandType.Density:
                    return MarkerWingType.Density;
                default:
                    return MarkerWingType.Off;
            }
        }

        public override MarkerMode GetMode(int index)
        {
            return base.GetMode(index);
        }

        /// <summary>
        /// -1 means no trace, returned when the interface is missing or the marker is hidden.
        /// </summary>
        public override int GetTraceNumber(int index)
        {
            if (_measInterface == null)
                return -1;
            IMarkerView marker = _measInterface.Markers[index];
            if (!marker.IsVisible)
                return -1;
            return marker.TraceNumValue;
        }

        /// <summary>
        /// Band span uses the X resolution and unit, so it reads like an X value.
        /// </summary>
        public string GetFunctionWidth(int index)
        {
            if (_measInterface == null)
                return string.Empty;
            IMarkerView marker = _measInterface.Markers[index];
            if (!marker.IsVisible || marker.CalcBandTypeValue == MarkerBandType.Off)
                return string.Empty;
            return XFormat(marker.BandSpanValue, marker.XDataResolution, marker.XUnit);
        }

        public string GetFunctionLabel(int index)
        {
            if (_measInterface == null)
                return string.Empty;
            IMarkerView marker = _measInterface.Markers[index];
            if (!marker.IsVisible)
                return string.Empty;
            switch (marker.CalcBandTypeValue)
            {
                case MarkerBandType.Power:
                    return "Power";
                case MarkerBandType.Density:
                    return "Density";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Shared by the X, Z and band span text so all three use the same formatting settings.
        /// </summary>
        private string XFormat(double value, double resolution, string unit) => StringUtil.Format_Decimal(value, resolution, unit, 20);

        private string YFormat(double value, string unit, bool isShort)
        {
            // dB units get no multiplier prefix, while other units may be scaled by any
            // multiplier; resolution 0 is passed, and precision depends on isShort.
            string[] unitMpy = TraceViewBase.IsDbUnit(unit) ? StringUtil.NoMpyUnit : StringUtil.AllMpyUnit;
            return StringUtil.Format_Decimal(value, 0, unitMpy, unit, isShort ? 4 : 5);
        }

        private string YFormat(double value, string unit) => YFormat(value, unit, false);
        /// <summary>
        /// Without the display interface, marker 1 is reported as selected; otherwise the base
        /// class decides.
        /// </summary>
        public override int GetSelectedNumber()
        {
            if (_measInterface == null)
                return 1;
            return base.GetSelectedNumber();
        }
    }
}
