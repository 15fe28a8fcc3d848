/*
 * Builds the EMI signal list table for EmiSignalListView. Initialize registers a virtualized
 * LocalDataTable whose row count and cells come from lambdas. The lambdas read measurement list
 * parameters by name at display time, and entry i of every list describes table row i. The private
 * helpers format those entries, turn sentinel values into dashes and show 0-based indexes as
 * 1-based labels. A selected-signal value and an editable comment column are also registered, and
 * the constructor runs Initialize only when the object is exactly this type.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Measurements;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using IDataObject = Keysight.SA.Data.IDataObject;

namespace Xsa.Presentation.Emi
{
    [View(typeof(EmiSignalListView))]
    public class EmiSignalListViewModel : ResultViewModelEx
    {
        protected void Initialize()
        {
            // The base setup runs before any table or value is added here.
            base.Initialize();
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.SignalList);
            Name.GetFunction = SoftpanelResources.Methods.SignalList;
            // The row count is asked of GetRows on demand rather than fixed, so the table follows
            // the current number of signals.
            AddValue(new LocalDataTable("SignalListTable") { RowCountFunction = GetRows, ModelVirtualization = true });

            _selectedSignal = Data.SafeGet<IIntParameter>("Selected Signal");
            // The parameter holds a 1-based signal number while the view uses a 0-based row: a
            // parameter value of 3 reads as row 2, and selecting row 2 writes 3 back.
            AddValue(new TransformedParamValue<int>(_selectedSignal, "SelectedSignal") { LabelFunc = () => SoftpanelResources.Methods.SelectSignal(), GetFunction = p => (int)((IDataObject)p).Value - 1, SetFunction = (p,v) => (((IDataObject)p).Value) = (v + 1) });

            SignalListTable.AddColumn(new TableResultColumn("ItemCount") { LabelFunction = () => SoftpanelResources.Methods.Sig(), GetFunction = i => GetSignalIndex(i)});

            SignalListTable.AddColumn(new TableBooleanColumn("MarkSignal") { LabelFunction = () => "", GetFunction = i => GetMarkSignalList(i), SetFunction = (i, value) => SetMarkSignalList(i, value) });

            
            SignalListTable.AddColumn(new TableResultColumn("Trace") { LabelFunction = () => SoftpanelResources.Methods.Trc(), GetFunction = i => GetTrace(i), StyleFunc = i => GetTraceColor(i, View) });
            SignalListTable.AddColumn(new TableResultColumn("Freq") { LabelFunction = () => SoftpanelResources.Methods.Freq, GetFunction = i => GetFreq(i) });

            // The lists are fetched once here and captured by the column lambdas, which read their
            // Value at the requested row each time a cell is drawn.
            var det1AmptdList = Data.SafeGet<SAListParameter<double>>("Signal List Det1 Amptd");
            var det2AmptdList = Data.SafeGet<SAListParameter<double>>("Signal List Det2 Amptd");
            var det3AmptdList = Data.SafeGet<SAListParameter<double>>("Signal List Det3 Amptd");
            var det1LisnValue = Data.SafeGet<SAListParameter<string>>("Signal List Det1 LISN");
            var det2LisnValue = Data.SafeGet<SAListParameter<string>>("Signal List Det2 LISN");
            var det3LisnValue = Data.SafeGet<SAListParameter<string>>("Signal List Det3 LISN");

            // Detectors 1 to 3 map to header index 0 to 2; each amplitude column pairs with the
            // LISN list of the same detector.
            SignalListTable.AddColumn(new TableResultColumn("Det1Amptd") { LabelFunction = () => GetDetHeader(0), GetFunction = i => GetAmptdValue(i, det1AmptdList, det1LisnValue, false) });
            SignalListTable.AddColumn(new TableResultColumn("Det2Amptd") { LabelFunction = () => GetDetHeader(1), GetFunction = i => GetAmptdValue(i, det2AmptdList, det2LisnValue, false) });
            SignalListTable.AddColumn(new TableResultColumn("Det3Amptd") { LabelFunction = () => GetDetHeader(2), GetFunction = i => GetAmptdValue(i, det3AmptdList, det3LisnValue, false) });

            var det1DeltaAmptdList = Data.SafeGet<SAListParameter<double>>("Signal List Det1 Delta");
            var det2DeltaAmptdList = Data.SafeGet<SAListParameter<double>>("Signal List Det2 Delta");
            var det3DeltaAmptdList = Data.SafeGet<SAListParameter<double>>("Signal List Det3 Delta");
            var yAxisUnit = Data.SafeGet<IAmplitudeUnitParameter>("Y Axis Unit");

            // Delta columns pass null for the LISN list; GetAmptdValue only reads it on the
            // non-delta path, so the null is never used.
            SignalListTable.AddColumn(new TableResultColumn("Det1DeltaAmptd") { LabelFunction = () => GetDetDeltaHeader(0), GetFunction = i => GetAmptdValue(i, det1DeltaAmptdList, null, true), StyleFunc = i => GetLimitDeltaTextColor(i, det1DeltaAmptdList) });
            SignalListTable.AddColumn(new TableResultColumn("Det2DeltaAmptd") { LabelFunction = () => GetDetDeltaHeader(1), GetFunction = i => GetAmptdValue(i, det2DeltaAmptdList, null, true), StyleFunc = i => GetLimitDeltaTextColor(i, det2DeltaAmptdList) });
            SignalListTable.AddColumn(new TableResultColumn("Det3DeltaAmptd") { LabelFunction = () => GetDetDeltaHeader(2), GetFunction = i => GetAmptdValue(i, det3DeltaAmptdList, null, true), StyleFunc = i => GetLimitDeltaTextColor(i, det3DeltaAmptdList) });

            var compositeAmpcorList = Data.SafeGet<SAListParameter<double>>("Signal List Composite Ampcor");
            // A NaN correction shows as "---"; any other value is formatted against the current Y
            // axis unit.
            SignalListTable.AddColumn(new TableResultColumn("CompositeAmpcor") { LabelFunction = () => SoftpanelResources.Methods.CompositeAmpCor(), GetFunction = i => double.IsNaN(compositeAmpcorList.Value[i]) ? "---" : string.Format("{0}", EmiUtilities.GetLDeltaOrAmcorString(compositeAmpcorList.Value[i], yAxisUnit.Value, false)) });

            var rbwList = Data.SafeGet<SAListParameter<double>>("Signal List RBW");
            var rbwTypeList = Data.SafeGet<SAListParameter<SignalListEMCStd>>("Signal List RBW Type");
            SignalListTable.AddColumn(new TableResultColumn("Rbw") { LabelFunction = () => SoftpanelResources.Methods.RBW(), GetFunction = i => EmiUtilities.GetRbw(i, rbwList, rbwTypeList) });

            var signalListDate = Data.SafeGet<SAListParameter<int>>("Signal List Date"); 
            var signalListTime = Data.SafeGet<SAListParameter<double>>("Signal List Time");
            // Date and time are kept in separate lists with the same row index and joined with a
            // single space.
            SignalListTable.AddColumn(new TableResultColumn("TimeStamp") { LabelFunction = () => SoftpanelResources.Methods.TimeStamp(), GetFunction = i => signalListDate.Value.GetFormattedValue(typeof(DateParameter), i, 0, false) + " " + signalListTime.Value.GetFormattedValue(typeof(ITimeOfDayParameter), i, 0, false) });

            _signalListComment = Data.SafeGet<SAListParameter<string>>("Signal List Comment");
            _autoSort = Data.SafeGet<IBooleanParameter>("Auto Sort");
            _sortSignals = Data.SafeGet<IEnumParameter>("Sort Signals");
            _sortBy = Data.SafeGet<IEnumParameter>("SortBy");
            _sortByDetectorAmptd = Data.SafeGet<IEnumParameter>("Sort By Detector Amptd");
            _sortByDetectorDelta = Data.SafeGet<IEnumParameter>("Sort By Detector Delta");
            _sortOrder = Data.SafeGet<IEnumParameter>("Sort Order");
            // A new comment is created through the factory as a StringParameter.
            _tableListStringParameterColumn = new TableListStringParameterColumn("Comment", Data, _signalListComment, () => new StringParameter()) { LabelFunction = () => SoftpanelResources.Methods.Comment(), Modifier = new ValueModifier<ViewValueWrapperColumnBase>(
                pv =>
                {
                    // The modifier is tied to the six sort-related parameters, so a change to any
                    // of them reloads every comment cell.
                    _tableListStringParameterColumn.RefreshAllContents(); 
                }, new object[] { _autoSort, _sortSignals, _sortBy, _sortByDetectorAmptd, _sortByDetectorDelta, _sortOrder })};
            SignalListTable.AddColumn(_tableListStringParameterColumn);
        }

        private int GetRows()
        {
            // Read on every call, so the count reflects the latest measurement result; a value of
            // 0 gives an empty table.
            IIntParameter param = Data.SafeGet<IIntParameter>("Signal List Number Of Signal"); 
            return param.Value;
        }

        private string GetSignalIndex(int rowIndex)
        {
            // Row 0 is shown as "1".
            return (++rowIndex).ToString();
        }

        private string GetTrace(int rowIndex)
        {
            var traceList = Data.SafeGet<SAListParameter<int>>("Signal List Trace");
            string value;
            // A trace of -1 means the signal has no trace and is shown as "-"; otherwise the
            // 0-based trace is shown 1-based, so 2 becomes "3".
            if (traceList.Value[rowIndex] != -1)
            {
                value = (traceList.Value[rowIndex] + 1).ToString();
            }
            else
            {
                value = "-"; 
            }
            return value; 
        }

        private bool GetMarkSignalList(int rowIndex)
        {
            var list = Data.SafeGet<SAListParameter<bool>>("Signal List Mark"); 
            return list.Value[rowIndex];
        }

        private void SetMarkSignalList(int rowIndex, bool value)
        {
            var list = Data.SafeGet<SAListParameter<bool>>("Signal List Mark");
            var unsortedList = Data.SafeGet<SAListParameter<bool>>("Signal List Unsorted Mark"); 
            // The same row index is written to both the mark list and the unsorted mark list, so
            // the two keep the same value at that index.
            list.Value[rowIndex] = value;
            unsortedList.Value[rowIndex] = value; 
        }

        private string GetFreq(int rowIndex)
        {
            var freqList = Data.SafeGet<SAListParameter<double>>("Signal List NFrequency");
            // The format string is set on each call before formatting, giving five significant
            // digits with a Hz suffix.
            freqList.Value.FormatString = "{0:A5}Hz";
            return freqList.Value.GetFormattedValue(typeof(IFrequencyParameter), rowIndex, 0, false);
        }

        private string GetAmptdValue(int rowIndex, SAListParameter<double> amptd, SAListParameter<string> lisnValue, bool isDeltaAmptd)
        {
            string value = "---";
            var impedance = Data.SafeGet<IImpedanceParameter>("Impedance");
            var yAxisUnit = Data.SafeGet<IAmplitudeUnitParameter>("Y Axis Unit");
            amptd.Value.FormatString = "{0:A5}dBm";
            // -999.0 and NaN both mean no reading and give "---", whichever column type is being
            // drawn.
            if (amptd.Value[rowIndex] == -999.0 || double.IsNaN(amptd.Value[rowIndex]))
            {
                value = "---";
            }
            else
                if (isDeltaAmptd == true)
            {
                // Delta values go through the same EMI helper as the composite correction column,
                // using the Y axis unit.
                value = EmiUtilities.GetLDeltaOrAmcorString(amptd.Value[rowIndex], yAxisUnit.Value, false);
            }
                else
            {
                // The amplitude is formatted with the current impedance, then followed by a space
                // and the LISN text at the same row.
                value = amptd.Value.GetFormattedValue(typeof(IAmplitudeParameter), rowIndex, impedance.Value, false) + " " + lisnValue.Value[rowIndex];
            }
            
            return value;
        }

        private string GetDetHeader(int index)
        {
            // The header label depends on the detector set for this index in MAMDetector, so it is
            // recomputed each time the label is asked for.
            var detArray = Data.SafeGet<IEnumParameterArray>("MAMDetector");
            return EmiUtilities.GetDetLabel(index, detArray);
        }

        private string GetDetDeltaHeader(int index)
        {
            var detArray = Data.SafeGet<IEnumParameterArray>("MAMDetector");
            // The delta header also uses the per-detector limit line entries.
            var detLLine = Data.SafeGet<IIntParameterArray>("Signal List Det LLine");
            return EmiUtilities.GetDetDeltaLabel(index, detArray, detLLine);
        }

        private System.Windows.Media.Brush GetTraceColor(int rowIndex, FrameworkElement view)
        {
            var trace = Data.SafeGet<SAListParameter<int>>("Signal List Trace");
            // Rows with trace -1 have no trace color and fall back to white.
            if (trace.Value[rowIndex] != -1)
            {
                return TraceDetectorUtils.GetTraceColor(trace.Value[rowIndex], view);
            }
            return System.Windows.Media.Brushes.White; 
        }

        private System.Windows.Media.Brush GetLimitDeltaTextColor(int rowIndex, SAListParameter<double> deltaAmptd) 
        {
            var color = System.Windows.Media.Brushes.White;
            // Only a strictly positive delta turns the text red; 0.5 is red, while 0.0 and -2.0
            // stay white.
            if (deltaAmptd.Value[rowIndex] > 0.0) 
            {
                color = System.Windows.Media.Brushes.Red;
            }
            return color; 
        }

        /// <summary>
        /// Parameter and column references kept from Initialize for use by the column lambdas and
        /// the comment modifier.
        /// </summary>
        private IIntParameter _selectedSignal;
        private SAListParameter<string> _signalListComment;
        /// <summary>
        /// Sorting inputs that the comment column watches so it can refresh its contents.
        /// </summary>
        private IBooleanParameter _autoSort;
        private IEnumParameter _sortOrder;
        private TableListStringParameterColumn _tableListStringParameterColumn; 
        private IEnumParameter _sortByDetectorDelta;
        private IEnumParameter _sortByDetectorAmptd;
        private IEnumParameter _sortSignals;
        private IEnumParameter _sortBy;
        public EmiSignalListViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type; a derived class has to call it itself.
            if (this.GetType() == typeof(EmiSignalListViewModel))
            {
                Initialize();
            }
        }
        public LocalDataTable SignalListTable
        {
            get
            {
                // Casts the table that Initialize registered with AddValue, so it must not be read
                // before Initialize has run.
                return (LocalDataTable)Values[Property.PropertyNameOf(() => SignalListTable)];
            }
        }

    }
}
