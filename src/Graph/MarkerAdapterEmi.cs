/*
 * A MarkerAdapter that stores marker Y values under its own key. After the base update, it
 * completes each marker's Y entry with the amplitude unit, impedance and numeric value taken from
 * the result dictionary.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Graph
{
    using Keysight.SA.Data;
    using Agilent.SA.Types;

    public class MarkerAdapterEmi : MarkerAdapter
    {
        /// <summary>
        /// The X scale defaults to logarithmic. The base adapter is asked to create its key set,
        /// and the constructor then edits that set.
        /// </summary>
        public MarkerAdapterEmi(IViewDataEx viewData, ScaleType xScale = ScaleType.Log) : base(viewData, createKeys: true)
        {
            Keys.Y = MarkerY;  // Original key name of Y marker is MarkerYValue, which conflicts with Keysight.XFramework.ResultPresentation.ResultDictionary.MarkerYValue().
            XScaleType = xScale;
        }

        public override void UpdateMarkerInfo(MarkerInfo info, int index)
        {
            // The base update runs first, so the entry written below overrides whatever the base
            // placed at this index.
            base.UpdateMarkerInfo(info, index);

            var markerYArr   = Dictionary.SafeGet<IDoubleParameterArray>("MarkerYValue");
            var markerYValue = Dictionary.SafeGet<IMarkerYParameterArray>(Keys.Y);

            var impedance = Dictionary.SafeGet<IImpedanceParameter>("Impedance");
            var ampUnit   = Dictionary.SafeGet<IAmplitudeUnitParameter>("Y Axis Unit");

            // The same index is used into both arrays. The numeric value is copied from the
            // "MarkerYValue" double array into the entry under Keys.Y, along with the shared unit
            // and impedance.
            markerYValue[index].AmplitudeUnit = ampUnit;
            markerYValue[index].Impedance     = impedance;
            markerYValue[index].Value         = markerYArr[index].Value;
        }
    }
}
