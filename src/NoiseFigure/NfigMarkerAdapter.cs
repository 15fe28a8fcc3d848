/*
 * Formats noise figure marker readouts for the graph and the marker table. X values are scaled
 * into Hz through THz. Y text and position come from one of two sources, chosen by the MarkerYType
 * on/off parameter. When it is On, the marker Y parameter array is used. When it is Off, the
 * source is the noise figure marker data handler, for the trace shown by the split result view.
 * The Y unit comes from the data type parameter of the trace involved.
 */
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.NoiseFigure
{
    public class NfigMarkerAdapter : MarkerAdapter
    {
        protected IEnumParameter _trace1DataType;
        protected IEnumParameter _trace2DataType;
        private readonly string[] _units;
        protected IOnOffParameter _markerCompatibility;
        private SplitTraceResultViewModel _resultViewModel;
        /// <summary>
        /// Divisor between neighboring entries of _units.
        /// </summary>
        private double _step = 1000;
        private NoiseFigureMarkerDataHandler _markerDataHandler;

        public NfigMarkerAdapter(IViewDataEx viewData, SplitTraceResultViewModel rstVm = null)
            : base(viewData, true)
        {
            _resultViewModel = rstVm;
            // The measurement's common marker handler must be a NoiseFigureMarkerDataHandler, or
            // this cast throws InvalidCastException.
            _markerDataHandler = (NoiseFigureMarkerDataHandler)Measurement.GetInterface<ICommonMarkerDataHandler>();
            // Points table Y lookups at the "MarkerYValue" dictionary key.
            Keys.TableY = "MarkerYValue";
            _trace1DataType = Dictionary.SafeGet<IEnumParameter>(NameStrings.Trace1DataType);
            _trace2DataType = Dictionary.SafeGet<IEnumParameter>(NameStrings.Trace2DataType);
            _markerCompatibility = Dictionary.SafeGet<IOnOffParameter>(NameStrings.MarkerYType);

            // Ascending units 1000 apart; the number of divisions done in GetXFormattedValue is
            // the index into this array.
            _units = new string[5];
            _units[0] = "Hz";
            _units[1] = "kHz";
            _units[2] = "MHz";
            _units[3] = "GHz";
            _units[4] = "THz";
        }

        protected override string GetXFormattedValue(int index)
        {
            var xVal = Dictionary.SafeGet<IDoubleParameterArray>(Keys.X)[index].Value;
            int i;
            // Divides by 1000 while the magnitude is at least 1000, stopping at THz. For example,
            // 2.5e9 becomes 2.5e6, then 2500, then 2.5, so i = 3 and the text is "2.5 GHz". A
            // value of 5e15 stops at i = 4 and reads "5000 THz".
            for (i = 0; (System.Math.Abs(xVal) >= _step) && (i < (_units.Length - 1)); xVal /= _step, i++) { }

            // NaN fails the magnitude test, so it stays at i = 0 and shows " --- Hz". Infinity
            // stays infinite through every division and reaches i = 4, so it shows " --- THz".
            if (double.IsNaN(xVal) || double.IsInfinity(xVal))
            {
                return " --- " + _units[i];
            }
            else
            {
                // G8 prints at most eight significant digits.
                return xVal.ToString("G8") + " " + _units[i];
            }
        }

        public override string GetYString(int index)
        {
            string yString;
            // Markers that are off get an empty string. MarkerYType Off selects the compatible
            // path.
            if (GetState(index) == false)
            {
                return "";
            }
            else if (_markerCompatibility.Value == OnOffValue.Off)
            {
                yString = GetCompatibleModeYString(index);
            }
            else
            {
                yString = GetNormalModeYString(index);
            }
            return yString;
        }

        protected string GetCompatibleModeYString(int index)
        {
            // Without a result view there is no trace to read, so the text is empty. The upper
            // view maps to trace index 0 and the lower view to 1.
            return _resultViewModel == null ? string.Empty : GetCompatibilityYString(index, _resultViewModel.IsUpperTrace ? 0 : 1);
        }

        protected string GetNormalModeYString(int index)
        {
            var markerYParam = Dictionary.SafeGet<IDoubleParameterArray>(Keys.Y)[index];

            var handler = (MarkerDataHandlerBase)Measurement.GetInterface<ICommonMarkerDataHandler>();
            // A marker trace of 1 means trace 1; any other value takes trace 2's data type.
            bool isTrace1 = handler.GetMarkerTrace(index) == 1;
            NFTraceDataType markerType = (NFTraceDataType)(isTrace1 ?
                _trace1DataType.Value : _trace2DataType.Value);
            string unit = NoiseFigureFunctions.GetUnitsFromDataType(markerType);
            var yUnit = unit;

            if (GetMode(index) == Graph.MarkerMode.Delta)
            {
                // The reference value is shifted down by one before it is used as a marker index.
                var referenceTo = GetReferenceTo(index) - 1;
                isTrace1 = handler.GetMarkerTrace(referenceTo) == 1;
                markerType = (NFTraceDataType)(isTrace1 ?
                    _trace1DataType.Value : _trace2DataType.Value);

                var refUnit = NoiseFigureFunctions.GetUnitsFromDataType(markerType);
                // When the marker's trace and the reference marker's trace give different unit
                // strings, the delta is shown with no unit.
                if (!string.Equals(refUnit, unit))
                    yUnit = string.Empty;
            }

            // With an empty unit, the text still ends in the space that ConvertYValuleToString
            // adds.
            return ConvertYValuleToString(markerYParam.Value, yUnit);
        }

        public override double GetGraphY(int index)
        {
            double retVal;
            if (_markerCompatibility.Value == OnOffValue.Off)
            {
                retVal = GetCompatibleModeGraphY(index);
            }
            else
            {
                retVal = GetNormalModeGraphY(index);
            }
            return retVal;
        }

        protected virtual double GetCompatibleModeGraphY(int index)
        {           
            // Without a result view, this falls back to the base graph position.
            return _resultViewModel == null ? base.GetGraphY(index) : 
                _markerDataHandler.GetMarkerAbsYPosition(index, _resultViewModel.IsUpperTrace ? 0 : 1);
        }

        protected virtual double GetNormalModeGraphY(int index)
        {
            return base.GetGraphY(index);
        }

        public override string GetTableYString(int index)
        {
            return GetYString(index);
        }

        public override void SetMarkerXProperties(ResultValueEx paramValue)
        {
            base.SetMarkerXProperties(paramValue);
            // Ties MarkerXModifyAction to _markerCompatibility in addition to the base properties.
            paramValue.Modifier.AddAction(MarkerXModifyAction, _markerCompatibility);
        }

        public override void SetMarkerYProperties(ResultValueEx paramValue)
        {
            base.SetMarkerYProperties(paramValue);
            // Ties MarkerYModifyAction to _markerCompatibility in the same way the X properties
            // are handled.
            paramValue.Modifier.AddAction(MarkerYModifyAction, _markerCompatibility);
        }

        /// <summary>
        /// Gets the y string based on the traceIndex of argument (either trace 1 or 2)
        /// </summary>
        /// <param name="index">index of marker</param>
        /// <param name="traceIndex">0:trace1, 1:trace2</param>
        /// <returns></returns>
        public string GetCompatibilityYString(int index, int traceIndex)
        {
            var handler = (MarkerDataHandlerBase)Measurement.GetInterface<ICommonMarkerDataHandler>();
            var markerDataHandler = (NoiseFigureMarkerDataHandler)handler;
            
            bool isTrace1 = traceIndex == 0;
            NFTraceDataType markerType = (NFTraceDataType)(isTrace1 ? _trace1DataType.Value : _trace2DataType.Value);
            string unit = NoiseFigureFunctions.GetUnitsFromDataType(markerType);

            // GetTraceValues is called with index + 1. GetMarkerAbsYPosition in
            // GetCompatibleModeGraphY takes the index unchanged.
            var y = markerDataHandler.GetTraceValues(index + 1, traceIndex);
            return ConvertYValuleToString(y, unit);
        }

        /// <summary>
        /// Convert y value to display string with three decimal places
        /// If the y value is NaN or Infinity, return "---" instead
        /// </summary>
        /// <param name="value">is the value to be converted</param>
        /// <param name="unit">unit of the y value</param>
        /// <returns></returns>
        private string ConvertYValuleToString(double value, string unit)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return "--- " + unit;
            }
            else
            {
                // F3 rounds to three decimals: 12.3456 with unit U reads "12.346 U".
                return value.ToString("F3") + " " + unit;
            }
        }
    }    
}
