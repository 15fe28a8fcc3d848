/*
 * Extends the simple marker table for overlaid noise-figure traces with a second delta-symbol
 * column and a second Y value column. The Y column headers show the display names of the data
 * types currently chosen for trace 1 and trace 2. The delta symbol goes in the first column for
 * trace-1 delta markers and in the second for markers on other traces; when the MarkerYType on/off
 * parameter is Off, both columns show it.
 */
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;

using Xsa.Presentation.Graph;

using Agilent.SA.Measurements;
using Agilent.SA.Measurements.NoiseFigure;
using Keysight.SA.Data;
using Agilent.SA.Types;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    [View(typeof(OverlaidTracesMarkerTableView))]
    class OverlaidTracesMarkerTableViewModel : SimpleMarkerTableViewModel
    {
        IEnumParameter _trace1DataType;
        IEnumParameter _trace2DataType;
        IOnOffParameter _markerCompatibility;

        public OverlaidTracesMarkerTableViewModel(MarkerAdapter adapter, IViewDataEx viewData, ValuesInfo info, 
            IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(adapter, viewData, info, parent, viewLocator, serviceContext)
        {
            // Initializes here only for this exact type, so a subclass calls Initialize itself.
            if (GetType() == typeof(OverlaidTracesMarkerTableViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();

            // Parameters are fetched once; the label functions read their current values each time
            // a header is rendered, so the headers follow changes of data type.
            _trace1DataType = Data.SafeGet<IEnumParameter>(NameStrings.Trace1DataType);
            _trace2DataType = Data.SafeGet<IEnumParameter>(NameStrings.Trace2DataType);
            _markerCompatibility = Data.SafeGet<IOnOffParameter>(NameStrings.MarkerYType);

            // Both columns are appended after the columns the base table already defines; Delta2
            // has an empty header.
            MarkerTable.AddColumn(new TableResultColumn("Delta2"){LabelFunction = ()=>"", GetFunction = i=>GetDelta2String(i)});
            MarkerTable.AddColumn(new TableResultColumn("Y2Value"){LabelFunction = GetY2LabelFunc, GetFunction = i => GetY2String(i)});
            MarkerTable.Columns["YValue"].LabelFunction = GetYLabelFunc;
        }

        private string GetYLabelFunc()
        {
            return _trace1DataType.Members[_trace1DataType.Value].DisplayName;
        }

        private string GetY2LabelFunc()
        {
            return _trace2DataType.Members[_trace2DataType.Value].DisplayName;
        }

        protected string GetY2String(int index)
        {
            // A marker that is off shows an empty cell.
            if (!_markerAdapter.GetState(index))
                return string.Empty;

            // This cast throws unless the measurement supplies an NfigDualResultsMarkerAdapter.
            var adapter = (NfigDualResultsMarkerAdapter) _markerAdapter;
            return adapter.GetTableY2String(index);
        }

        protected override string GetDeltaString(int index)
        {
            var markerDataHandler = (MarkerDataHandlerBase)Measurement.GetInterface<ICommonMarkerDataHandler>();
            var isTrace1Marker = markerDataHandler.GetMarkerTrace(index) == 1;
            var isDeltaMarker = _markerAdapter.GetState(index) && _markerAdapter.GetMode(index) == Graph.MarkerMode.Delta;
            // With MarkerYType On, a delta marker on trace 1 shows "(Δ) " here, while one on trace
            // 2 shows it only in Delta2; with MarkerYType Off both columns show it.
            var enableDeltaSymbol = isDeltaMarker && (isTrace1Marker || _markerCompatibility.Value == OnOffValue.Off);

            if(!enableDeltaSymbol)
                return string.Empty;

            return "(Δ) ";
        }

        private string GetDelta2String(int index)
        {
            var markerDataHandler = (MarkerDataHandlerBase)Measurement.GetInterface<ICommonMarkerDataHandler>();
            var isTrace1Marker = markerDataHandler.GetMarkerTrace(index) == 1;
            var isDeltaMarker = _markerAdapter.GetState(index) && _markerAdapter.GetMode(index) == Graph.MarkerMode.Delta;
            // Mirror of GetDeltaString with the trace test inverted: any trace other than 1
            // qualifies here.
            var enableDeltaSymbol = isDeltaMarker && (!isTrace1Marker || _markerCompatibility.Value == OnOffValue.Off);

            if(!enableDeltaSymbol)
                return string.Empty;

            return "(Δ) ";
        }
    }
}
