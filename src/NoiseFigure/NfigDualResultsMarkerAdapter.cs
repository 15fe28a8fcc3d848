/*
 * Adapts noise figure markers to a result that overlays two traces, reading axis limits and the
 * trace-1 rescaling from the overlaid trace view model passed to the constructor. With marker
 * compatibility off, markers draw cross lines and each table column shows the compatibility string
 * for its column index. Otherwise the first column lists only markers on trace 1 and the second
 * only markers on other traces.
 */
using Keysight.XFramework.Presentation;
using Xsa.Presentation.NoiseFigure;
using Agilent.SA.Measurements;
using System.Windows;
using Keysight.SA.Data;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    public class NfigDualResultsMarkerAdapter: NfigMarkerAdapter
    {
        OverlaidTracesResultViewModel _overlaidTraceResultVm;

        public const string CompatibilityMarkerY1 = "CompatibilityMarkerY1";
        public const string CompatibilityMarkerY2 = "CompatibilityMarkerY2";

        public NfigDualResultsMarkerAdapter(IViewDataEx viewData, IViewModel vm) :
            base(viewData, null)
        {
            // The view model must be an OverlaidTracesResultViewModel, or this cast throws
            // InvalidCastException.
            _overlaidTraceResultVm = (OverlaidTracesResultViewModel)vm;
        }
        
        protected override double GetCompatibleModeGraphY(int index)
        {
            double max = _overlaidTraceResultVm.GraphProperties.YAxisMax;
            double min = _overlaidTraceResultVm.GraphProperties.YAxisMin;
            // Places the marker 0.55 of a tenth of the y range below the top, whatever the index:
            // with limits 10 and -90 that is 10 - 10 × 0.55 = 4.5.
            double yMoveFactor = 0.55;
            return max - (max - min) / 10.0 * yMoveFactor;
        }

        protected override double GetNormalModeGraphY(int index)
        {
            double yValue = base.GetNormalModeGraphY(index);
            // Only trace 1 values are moved onto the first y axis scale, and only when
            // compatibility is not off.
            if (1 == GetTraceNumber(index))
            {
                if (_markerCompatibility.Value != OnOffValue.Off)
                {
                    yValue = _overlaidTraceResultVm.TransYValueToYAxis1Scale(yValue);
                }
            }
           
            return yValue;
        }

        public override bool GetDrawCrossLine(int index)
        {
            return (_markerCompatibility.Value == OnOffValue.Off);
        }

        public override string GetTableYString(int index)
        {
            if (_markerCompatibility.Value == OnOffValue.Off)
            {
                return GetCompatibilityYString(index, 0);
            }
            else
            {
                var commonMarkerDataHandler = (MarkerDataHandlerBase)Measurement.GetInterface<ICommonMarkerDataHandler>();

                // Markers on trace 2 leave this column empty; GetTableY2String fills them instead.
                bool isTrace1 = (commonMarkerDataHandler.GetMarkerTrace(index) == 1);
                if (!isTrace1) // no data to show for trace 2 in overlaid trace results
                {
                    return string.Empty;
                }
                return GetNormalModeYString(index);
            }
        }

        public string GetTableY2String(int index)
        {
            if (_markerCompatibility.Value == OnOffValue.Off)
            {
                return GetCompatibilityYString(index, 1);
            }
            else
            {
                var commonMarkerDataHandler = (MarkerDataHandlerBase)Measurement.GetInterface<ICommonMarkerDataHandler>();

                bool isTrace1 = (commonMarkerDataHandler.GetMarkerTrace(index) == 1);
                if (isTrace1)
                {
                    return string.Empty;
                }
                return GetNormalModeYString(index);
            }
        }
    }    
}
