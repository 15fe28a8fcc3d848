using Keysight.SA.Data;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.TxBandSpur
{
    /// <summary>
    /// Spectrum Markeradapter
    /// </summary>
    public class TxBandSpurMarkerAdapter : Xsa.Presentation.Graph.MarkerAdapter
    {
        /// <summary>
        /// Main constructor
        /// </summary>
        /// <param name="viewData">Source data</param>
        public TxBandSpurMarkerAdapter(IViewDataEx viewData)
            : base(viewData, true)
        {
            // Trace numbers pass through unchanged, with no offset applied.
            TraceNumberConverter = (int n) => n;
        }

        /// <summary>
        /// Get the value string of specific marker
        /// </summary>
        /// <param name="index">marker number</param>
        /// <returns>value string (normal mode) or delta value string (delta mode)</returns>
        public override string GetYString(int index)
        {
            // Markers that are turned off show an empty string rather than a stale reading.
            if (!GetState(index))
            {
                return string.Empty;
            }

            var dataParam = Dictionary.SafeGet<IDoubleParameterArray>(Keys.Y)[index];
            var valueParameter = IMarkerYParameter;

            valueParameter.FormatString = "{0:F2}dBm";
            valueParameter.Value = dataParam.Value;
            // Delta markers skip unit translation, so the difference stays a plain number.
            valueParameter.NoUnitTranslation = GetMode(index) == MarkerMode.Delta;
            var returnString = valueParameter.FormattedValue;

            if (MarkerInfo.IsDelta(GetMode(index)))
            {
                // For a delta, only the text before the first space is kept and the marker's own Y
                // unit is added after it.
                string[] splittedValue = returnString.Split(' ');
                return splittedValue[0] + " " + GetYUnit(index);
            }
            else
            {
                return returnString;
            }
        }
    }
}
