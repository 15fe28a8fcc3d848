using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;

using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Xsa.Presentation.Graph;

using NameStrings = Agilent.SA.Measurements.CodeDomainWcdma.NameStrings;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Cdp
{
    public class CdpPolarMarkerAdapter : PolarMarkerAdapter
    {
        public CdpPolarMarkerAdapter(IViewDataEx viewData) : base(viewData)
        {
            // X and XSetter both name the in-symbol parameter, so reading and setting marker X
            // both work in symbols, which GetMarkerPosition also reads.
            Keys = new MarkerAdapter.KeyNames
            {
                SelectedMarker = "SelectedMarker",
                Mode = NameStrings.MarkerType,
                ReferenceTo = NameStrings.MarkerRefTrace,
                XPoint = NameStrings.MarkerXPosition,
                X = NameStrings.MarkerInSymbol,
                Y = NameStrings.MarkerXIndex,
                Z = NameStrings.MarkerYPosition,
                XSetter = NameStrings.MarkerInSymbol,
                GraphY = NameStrings.MarkerYPosition,
                TableY = string.Empty,
                State = NameStrings.MarkerState,
                TraceNumber = NameStrings.MarkerTrace,
                ContinuousPeak = string.Empty,
                Function = string.Empty,
                BandLeft = string.Empty,
                BandRight = string.Empty,
                FunctionWidth = string.Empty,
                DrawCrossLine = string.Empty,
                ZeroDelta = string.Empty,
                SettingsDiagram = string.Empty
            };

            XLabel = SoftpanelResources.MarkerSymbolTime;
            DeltaXLabel = SoftpanelResources.MarkerSymbolDeltaTime;
        }

        public override double GetGraphX(int index)
        {
            return GetMarkerPosition(index, false);
        }

        public override double GetGraphY(int index)
        {
            return GetMarkerPosition(index, true);
        }

        private double GetMarkerPosition(int index, bool isQ)
        {
            var trace8 = Dictionary.SafeGet<SAListParameterArray<double>>(NameStrings.TraceArray)[8].Value;
            // The cast truncates toward zero, so a marker at 3.7 reads symbol 3, and one at -0.5
            // reads symbol 0.
            var symbol = (int)Dictionary.SafeGet<IDoubleParameterArray>(NameStrings.MarkerInSymbol)[index].Value;

            // A trace of length 10 holds 5 pairs, so valid symbols are 0 to 4. With an odd length
            // such as 11, the last element is never read. NaN makes readouts show "---".
            if (trace8 == null || 0 > symbol || symbol >= trace8.Length / 2)
            {
                return double.NaN;
            }

            var offset = isQ ? 1 : 0;
            return trace8[2 * symbol + offset];
        }

        /// <summary>
        /// Formats the specified value to be used as a readout.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>if value is NaN, a placeholder value, other wise the value as a formatted string.</returns>
        private string GetReadoutString(double value)
        {
            if (double.IsNaN(value)) { return "---"; }

            // Rounds to four decimals, for example 0.70712 becomes "0.7071".
            return value.ToString("F4");
        }

        public override void SetMarkerYProperties(ResultValueEx paramValue)
        {
            base.SetMarkerYProperties(paramValue);
            // The cast throws InvalidCastException if the value passed in is not a ResultValue.
            var resultValue = (ResultValue)paramValue;

            // The value is read each time the readout is evaluated, so it follows the current
            // selection. Subtracting one turns the selected marker number into the zero-based
            // index.
            resultValue.GetFunction = () =>
            {
                return GetReadoutString(GetMarkerPosition(GetSelectedNumber() - 1, false));
            };
        }

        public override void SetMarkerZProperties(ResultValueEx paramValue)
        {
            base.SetMarkerZProperties(paramValue);
            var resultValue = (ResultValue)paramValue;

            resultValue.GetFunction = () =>
            {
                //Marker Y for Q trace is based symbol
                return GetReadoutString(GetMarkerPosition(GetSelectedNumber() - 1, true));
            };
        }

        public override void SetInputMarkerXProperties(NumericParamValue paramValue, IDataDictionary model)
        {
            base.SetInputMarkerXProperties(paramValue, model);

            // Set after the base call so that the symbol unit and converter replace whatever the
            // base assigned.
            paramValue.Units = new Units(SoftpanelResources.SymbolUnit);
            ((ParamValue)paramValue).Converter = new NumericConverter(paramValue.Units, 0);
        }

        protected override string GetXFormattedValue(int index)
        {
            // F0 rounds to a whole symbol, so an X of 12.6 shows as "13" followed by the unit.
            return GetX(index).ToString("F0") + " " + SoftpanelResources.SymbolUnit;
        }
    }
}
