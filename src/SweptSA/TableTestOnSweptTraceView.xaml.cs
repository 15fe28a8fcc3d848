/*
 * Presents the first entries of the "LimitX" and "LimitUpper" list-parameter arrays as an editable
 * two-column frequency/amplitude table, where row i pairs element i of each list. The view's
 * buttons only ask the table control to insert or delete a row, and the view model turns those
 * table callbacks into edits of the two lists. Each edit copies both lists, changes the copies,
 * and assigns fresh ListValue objects back to the parameters, so the two lists change in the same
 * step. Initialize must run before any table or list value is built, because it fills the
 * list-parameter fields they read.
 */
using Keysight.SA.Data;
using Keysight.Ccl.Api.UI;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SweptSA
{
    /// <summary>
    /// Interaction logic for TableTestOnSweptTraceView.xaml
    /// </summary>
    public partial class TableTestOnSweptTraceView : View
    {
        public TableTestOnSweptTraceView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only asks the table control for a new row below the focused one; the values come from
        /// NewRowInitializationAction and reach the lists in NewRowCommitAction.
        /// </summary>
        private void InsertBelowButton_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            this.TableControl.FocusAndInsertNewRowBelow();
        }

        private void DeleteButton_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            this.TableControl.FocusAndDeleteRow();
        }
    }

    [View(typeof(TableTestOnSweptTraceView))]
    class TableTestOnSweptTraceViewModel : ResultViewModelEx
    {
        /// <summary>
        /// Parameter arrays fetched in Initialize; only element 0 of each is edited, through
        /// _xListParam (frequencies) and _yListParam (amplitudes).
        /// </summary>
        private IListParameterArray _limitXArray;
        private IListParameterArray _limitUpperArray;
        private IListParameter _xListParam;
        private IListParameter _yListParam;

        public TableTestOnSweptTraceViewModel(IViewDataEx viewData,
            Dictionary<string, string> mapKeys,
            IViewModel parent,
            Locator locator,
            ServiceContext serviceContext) : base(viewData, parent, locator, serviceContext)
        {
            // Runs first because the values added below read _xListParam and _yListParam, which
            // stay null until Initialize sets them.
            this.Initialize();

            AddValue(new ListParamValue(_yListParam, "YListParam"));

            INotifyCollectionChanged collectionChanged = new ListParamNotifier(this.YListParam);

            // The row count is recomputed from the two lists each time it is asked for, so the
            // table follows list changes made elsewhere as well.
            this.AddValue(new EditableLocalDataTable("TestTable")
            {
                RowCountFunction = () => this.GetTableCount(),
                DeleteAction = OnDeleteAction,
                NewRowInitializationAction = NewRowInitializationAction,
                NewRowCommitAction = NewRowCommitAction
            });

            this.TestTable.AddColumn(new TableListFreqParameterColumn("FreqColumn", this.Data, _xListParam)
            {
                LabelFunction = () => "Frequency",
            });

            this.TestTable.AddColumn(new TableListAmplitudeParameterColumn("AmpColumn", this.Data, _yListParam)
            {
                LabelFunction = () => "Amplitude",
                FormatString = "{0:A5}dBm",
            });
        }

        /// <summary>
        /// Replaces element i of one list by rebuilding the whole ListValue; i must be within the
        /// list, or the indexer throws before anything is written.
        /// </summary>
        private void SetToListParameter(int i, double value, IListParameter listParam)
        {
            // OfType keeps only elements that are doubles, so the copy can be shorter than the
            // stored list if other element types are present.
            List<double> tempList = ((IParameter<ListValue>)listParam).Value.OfType<double>().ToList();
            tempList[i] = value;
            ((IParameter<ListValue>)listParam).Value = new ListValue(tempList.ToArray());
        }
                
        private void CellValueChangedAction(IViewValue changedValue, ITableRow row)
        {

        }
        
        /// <summary>
        /// Inserts the committed row's cells at the same index in both lists, so row i keeps
        /// pairing frequency i with amplitude i.
        /// </summary>
        private void NewRowCommitAction(ITableRow newRow , int index)
        {
            List<double> tempListX = ((IParameter<ListValue>)_xListParam).Value.OfType<double>().ToList();
            List<double> tempListY = ((IParameter<ListValue>)_yListParam).Value.OfType<double>().ToList();

            tempListX.Insert(index, (double)newRow["FreqColumn"].Value);
            tempListY.Insert(index, (double)newRow["AmpColumn"].Value);

            ((IParameter<ListValue>)_xListParam).Value = new ListValue(tempListX.ToArray());
            ((IParameter<ListValue>)_yListParam).Value = new ListValue(tempListY.ToArray());
        }

        private void NewRowInitializationAction(IViewTable viewTable, ITableRow newRow, int newRowIndex)
        {
            // The selected row picks the template, which makes a new row start as a copy of the
            // selected one.
            int row = (int)this.TestTable.SelectedRowIndexValue.Value;

            // Falls back to zeros when nothing valid is selected, for example an index of -1 or
            // one past the last row.
            if (row > -1 && row < viewTable.Count)
            {
                newRow["FreqColumn"].Value = ((IParameter<ListValue>)_xListParam).Value[row];
                newRow["AmpColumn"].Value = ((IParameter<ListValue>)_yListParam).Value[row];
            }
            else {
                newRow["FreqColumn"].Value = 0.0;
                newRow["AmpColumn"].Value = 0.0;
            }
        }

        /// <summary>
        /// Removes count entries starting at index from both lists; each RemoveAt shifts later
        /// items down, so the same index is reused. Example: [a,b,c,d] with index 1 and count 2
        /// drops b, then c, leaving [a,d].
        /// </summary>
        private void OnDeleteAction(int index, int count)
        {
            List<double> tempListX = ((IParameter<ListValue>)_xListParam).Value.OfType<double>().ToList();
            List<double> tempListY = ((IParameter<ListValue>)_yListParam).Value.OfType<double>().ToList();

            for (int i = 0; i < count; i++)
            {
                tempListX.RemoveAt(index);
                tempListY.RemoveAt(index);
            }

            ((IParameter<ListValue>)_xListParam).Value = new ListValue(tempListX.ToArray());
            ((IParameter<ListValue>)_yListParam).Value = new ListValue(tempListY.ToArray());
        }

        public new void Initialize()
        {
            base.Initialize();

            this._limitXArray = this.Data.SafeGet<IListParameterArray>("LimitX");
            this._limitUpperArray = this.Data.SafeGet<IListParameterArray>("LimitUpper");

            this._xListParam = this._limitXArray[0];
            this._yListParam = this._limitUpperArray[0];
        }

        int GetTableCount()
        {
            // Uses the shorter list so a row never reads past either list. With 5 frequencies and
            // 4 amplitudes, 4 rows are shown.
            return Math.Min(((IParameter<ListValue>)this._xListParam).Value.Length, ((IParameter<ListValue>)this._yListParam).Value.Length);
        }

        public ListParamValue YListParam
        {
            get { return (ListParamValue)Values["YListParam"]; }
        }

        public EditableLocalDataTable TestTable
        {
            get
            {
                return (EditableLocalDataTable)Values["TestTable"];
            }
        }
        
        [Binding]
        public void TestButton_Click()
        {
            // Moves the selection one row down from the current selected index.
            int row = (int)this.TestTable.SelectedRowIndexValue.Value;
            this.TestTable.SelectedRowIndexValue.Value = row + 1;
        }
    }
}
