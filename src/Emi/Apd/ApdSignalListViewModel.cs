/*
 * Shows the APD signal list as a table. Each row is one signal, with its columns read from
 * per-signal list parameters in the measurement data. Initialize registers the table and a
 * selected-signal value, then adds the columns in display order. Each column reads its list by row
 * index whenever a cell is drawn, and the row count is re-read from the signal count on every
 * query. The comment column is also tied to the auto-sort and sort parameters.
 */
using System;
using System.Collections.Generic;

using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using System.Windows;
using System.Windows.Media;
using Agilent.SA.Vsa;
using IDataObject = Keysight.SA.Data.IDataObject;

namespace Xsa.Presentation.Emi.Apd
{
    [View(typeof(EmiSignalListView))]
    public class ApdSignalListViewModel : ResultViewModelEx
    {

        #region Constructors
        public ApdSignalListViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Runs setup only for this exact type, so constructing a derived class does not
            // trigger it from this constructor.
            if (this.GetType() == typeof(ApdSignalListViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {

            base.Initialize();
            this.WindowTitle.LabelFunc = () => this.GetWindowTitle(SoftpanelResources.Methods.SignalList);
            Name.GetFunction = SoftpanelResources.Methods.SignalList;

            // The table has no fixed size. Its row count comes from GetRows each time it is asked.
            AddValue(new LocalDataTable("SignalListTable") { RowCountFunction = GetRows });

            IIntParameter sel = Data.SafeGet<IIntParameter>("Selected Signal");
            // The parameter is one-based and the view is zero-based. A stored value of 3 shows as
            // row 2, and selecting row 0 writes 1 back.
            AddValue(new TransformedParamValue<Int32>(sel, "SelectedSignal")
            {
                LabelFunc = () => SoftpanelResources.Methods.SelectSignal(),
                GetFunction = p => (int) ((IDataObject) p).Value - 1,
                SetFunction = (p, v) => ((IDataObject) p).Value = v + 1,
            });

            // Shows row numbers counted from one.
            SignalListTable.AddColumn(new TableResultColumn("ItemCount")
            {
                LabelFunction = () => SoftpanelResources.Methods.Sig(),
                GetFunction = i => GetSignalIndex(i)
            });

            SignalListTable.AddColumn(new TableBooleanColumn("MarkSignal")
            {
                LabelFunction = () => "",
                GetFunction = i => GetMarkSignalList(i),
                SetFunction = (i, value) => SetMarkSignalList(i, value)
            });

            SignalListTable.AddColumn(new TableResultColumn("Trace")
            {
                LabelFunction = () => SoftpanelResources.Methods.Trc(),
                GetFunction = i => GetTrace(i),
                StyleFunc = (i => GetTraceColor(i, View))
            });

            SignalListTable.AddColumn(new TableResultColumn("Freq")
            {
                LabelFunction = () => SoftpanelResources.Methods.Freq,
                GetFunction = i => GetFreq(i)
            });

            SignalListTable.AddColumn(new TableResultColumn("DistLevel")
            {
                LabelFunction = () => SoftpanelResources.Methods.DistLevelEMeas(),
                GetFunction = i => GetDistLevelValue(i)
            });

            // Probability cells show "---" for NaN entries. Other values are printed with 8
            // decimals.
            SAListParameter<double> signalListProbability = ViewData.Data.SafeGet<SAListParameter<double>>("APD Signal List Probability");
            SignalListTable.AddColumn(new TableResultColumn("Probability")
            {
                LabelFunction = () => SoftpanelResources.Methods.PrbltyOfTime(),
                GetFunction = i => double.IsNaN(signalListProbability.Value[i])?"---":signalListProbability.Value[i].DisplayNDecimal(8)
            });

            IAmplitudeUnitParameter yAxisUnit = ViewData.Data.SafeGet<IAmplitudeUnitParameter>("Y Axis Unit");

            SAListParameter<double> signalListDistLevelDelta = ViewData.Data.SafeGet<SAListParameter<double>>("APD Signal List Dist Level Delta");
            // Values above zero mean the level exceeds the limit and are painted red. Zero,
            // negative and NaN values stay white, because comparing NaN with zero is false.
            SignalListTable.AddColumn(new TableResultColumn("DistLevelDelta")
            {
                LabelFunction = () => SoftpanelResources.Methods.DistLevelVsLimit(),
                GetFunction = i => double.IsNaN(signalListDistLevelDelta.Value[i]) ? "---" : EmiUtilities.GetLDeltaOrAmcorString(signalListDistLevelDelta.Value[i], yAxisUnit.Value),
                StyleFunc = (i => signalListDistLevelDelta.Value[i] > 0 ? Brushes.Red : Brushes.White)

            });

            SAListParameter<double> signalListProbabilityDelta = ViewData.Data.SafeGet<SAListParameter<double>>("APD Signal List  Probability Delta");
            SignalListTable.AddColumn(new TableResultColumn("ProbabilityDelta")
            {
                LabelFunction = () => SoftpanelResources.Methods.PrbltyvsLimit(),
                GetFunction = i => double.IsNaN(signalListDistLevelDelta.Value[i]) ? "---" : signalListProbabilityDelta.Value[i].DisplayNDecimal(8),
                StyleFunc = i => signalListProbabilityDelta.Value[i] > 0 ? Brushes.Red : Brushes.White
            });
            SAListParameter<int> signalListDate = ViewData.Data.SafeGet<SAListParameter<int>>("APD Signal List Date");
            SAListParameter<double> signalListTime = ViewData.Data.SafeGet<SAListParameter<double>>("APD Signal List Time");
            // Joins the formatted date and time of day for the same row with a single space.
            SignalListTable.AddColumn(new TableResultColumn("TimeStamp")
            {
                LabelFunction = () => SoftpanelResources.Methods.TimeStamp(),
                GetFunction = i => signalListDate.Value.GetFormattedValue(typeof(DateParameter), i) + " " + signalListTime.Value.GetFormattedValue(typeof(ITimeOfDayParameter), i)
            });
            _signalListComment = Data.SafeGet<SAListParameter<String>>("APD Signal List Comment");
           
            _autoSort = Data.SafeGet<IBooleanParameter>("Auto Sort");
            _sortSignalBy = Data.SafeGet<IEnumParameter>("Sort Signal By");
            _apdSortOrder = Data.SafeGet<IEnumParameter>("Sort Order");

            // The modifier lambda reads the field only when it runs, which is after this
            // assignment completes, so the field is set by then. The modifier is tied to the
            // auto-sort, sort-by and sort-order parameters, and refreshes every comment cell
            // through them.
            _tableListStringParameterColumn = new TableListStringParameterColumn("Comment", Data, _signalListComment, () => new StringParameter())
            {
                LabelFunction = () => SoftpanelResources.Methods.Comment(),
                Modifier = new ValueModifier<ViewValueWrapperColumnBase>(pv => this._tableListStringParameterColumn.RefreshAllContents(), _autoSort,_sortSignalBy,_apdSortOrder)
            };
            SignalListTable.AddColumn(_tableListStringParameterColumn);


        }
        #endregion
        /// <summary>
        /// Kept as fields so the comment column's modifier can reach the column and the sort
        /// parameters after Initialize returns.
        /// </summary>
        private TableListStringParameterColumn _tableListStringParameterColumn;
        IBooleanParameter _autoSort;
        private SAListParameter<String> _signalListComment;
        private IEnumParameter _sortSignalBy;
        private IEnumParameter _apdSortOrder;
        /// <summary>
        /// The parameter is looked up on every call, so the table size follows the current signal
        /// count.
        /// </summary>
        private int GetRows()
        {
            IIntParameter signalListNumberOfSignal = ViewData.Data.SafeGet<IIntParameter>("Signal List Number Of Signal");
            return signalListNumberOfSignal.Value;
        }

        private string GetSignalIndex(int rowIndex)
        {
            // Converts the zero-based row to a one-based label, so row 0 shows "1".
            return (++rowIndex).ToString();
        }

        /// <summary>
        /// A stored -1 displays as "_". Any other zero-based trace index is shown plus one, so 2
        /// displays as "3".
        /// </summary>
        private string GetTrace(int rowIndex)
        {
            string str;
            SAListParameter<int> signalListTrace = ViewData.Data.SafeGet<SAListParameter<int>>("APD Signal List Trace");
            if (signalListTrace.Value[rowIndex] != -1)
                str = (signalListTrace.Value[rowIndex] + 1).ToString();
            else str = "_";
            return str;
        }

        /// <summary>
        /// The get and set methods work directly on the same mark list, element by element.
        /// </summary>
        private bool GetMarkSignalList(int rowIndex)
        {
            SAListParameter<bool> signalListMark = ViewData.Data.SafeGet<SAListParameter<bool>>("APD Signal List Mark");
            return signalListMark.Value[rowIndex];

        }

        private void SetMarkSignalList(int rowIndex, bool value)
        {
            SAListParameter<bool> signalListMark = ViewData.Data.SafeGet<SAListParameter<bool>>("APD Signal List Mark");
            // Writes into the list held by the parameter, at the given row.
            signalListMark.Value[rowIndex] = value;
          
        }

        private string GetFreq(int rowIndex)
        {
            SAListParameter<double> signalListNFrequency = ViewData.Data.SafeGet<SAListParameter<double>>("Signal List NFrequency");
            // The format string is set on every call, before the value for the row is formatted as
            // a frequency.
            signalListNFrequency.Value.FormatString = "{0:A5}Hz";

            return signalListNFrequency.Value.GetFormattedValue(typeof(IFrequencyParameter),rowIndex);
        }

        #region Local Data Tables

        public LocalDataTable SignalListTable
        {
            get { return (LocalDataTable)Values["SignalListTable"]; }
        }
        #endregion

        /// <summary>
        /// NaN levels show "---". Other values are formatted as amplitudes in dBm, with the current
        /// impedance passed to the formatter.
        /// </summary>
        private string GetDistLevelValue(int rowIndex)
        {
            string str = "---";
            IImpedanceParameter impedance = ViewData.Data.SafeGet<IImpedanceParameter>("Impedance");
            SAListParameter<double> signalListDistLevel = ViewData.Data.SafeGet<SAListParameter<double>>("APD Signal List Dist Level");
            signalListDistLevel.Value.FormatString = "{0:A5}dBm";
            if (double.IsNaN(signalListDistLevel.Value[rowIndex]))
                str = "---";
            else str = signalListDistLevel.Value.GetFormattedValue(typeof(IAmplitudeParameter), rowIndex, impedance.Value);
            return str;
        }


        /// <summary>
        /// Uses the same -1 check as GetTrace. Rows without a trace get white, and other rows get
        /// the color TraceDetectorUtils returns for that trace index in this view.
        /// </summary>
        private Brush GetTraceColor(int rowIndex, FrameworkElement view)
        {
            SAListParameter<int> signalListTrace = ViewData.Data.SafeGet<SAListParameter<int>>("APD Signal List Trace");
            if (signalListTrace.Value[rowIndex] != -1)
                return TraceDetectorUtils.GetTraceColor(signalListTrace.Value[rowIndex], view);
            else return Brushes.White;
        }

    }
}
