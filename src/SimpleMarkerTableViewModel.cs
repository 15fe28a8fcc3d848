/*
 * Builds a marker table view model whose rows come from a MarkerAdapter, one row per marker, with
 * columns for index, mode, trace, delta flag, X and Y. The constructor stores the adapter and runs
 * Initialize only when the object is exactly this class, so a subclass must call Initialize itself
 * after its own setup. Subclasses can then change the table by overriding ConfigureMarkerTable or
 * the per-column string getters. The selected marker is kept as a 1-based parameter but exposed as
 * a 0-based SelectedIndex, and the trace, X and Y cells of markers whose state is off stay blank.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{   /// <summary>
    /// The main view model class in SimpleMarkerTableView's MVVM arch.
    /// </summary>
    [View(typeof(SimpleMarkerTableView))]
    public class SimpleMarkerTableViewModel : ResultViewModelEx
    {
        #region Fields

        protected MarkerAdapter _markerAdapter;

        #endregion Fields

        public SimpleMarkerTableViewModel(MarkerAdapter adapter, IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            _markerAdapter = adapter;

            // Skipping this for subclasses lets their constructors finish before the virtual
            // ConfigureMarkerTable runs.
            if (GetType() == typeof(SimpleMarkerTableViewModel))
            {
                Initialize();
            } 
        }

        #region Public Properties

        public TransformedParamValue<int> SelectedIndex
        {
            // Reads the entry that ConfigureMarkerTable registers under this key, so the key here
            // and the AddValue name must match.
            get { return (TransformedParamValue<int>)Values["SelectedIndex"]; }
        }   

        public LocalDataTable MarkerTable
        {
            get { return (LocalDataTable)Values["MarkerTable"]; }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        /// Base initialization runs first, then the title and name, then the table columns.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.MarkerTable);
            Name.GetFunction = SoftpanelResources.Methods.MarkerTable;

            ConfigureMarkerTable();
        }


        protected virtual void ConfigureMarkerTable()
        {
            var selIndex = Data.SafeGet<IIntParameter>(_markerAdapter.Keys.SelectedMarker);
            // The parameter holds a 1-based marker number, so marker 3 shows as index 2, and
            // setting index 0 stores 1.
            AddValue(new TransformedParamValue<int>(selIndex, "SelectedIndex")
            {
                GetFunction = p => (int)p.Value - 1,
                SetFunction = (p, v) => p.Value = v + 1,
            });

            // Row count comes from a function, so the table size follows the adapter's current
            // number of markers.
            AddValue(new LocalDataTable("MarkerTable") { RowCountFunction = () => _markerAdapter.GetNumberOfMarkers() });

            // GetFunction receives the 0-based row, so row 0 is labelled 1.
            var column = new TableResultColumn("Index") { LabelFunction = SoftpanelResources.Methods.Marker, GetFunction = i => i + 1 };
            MarkerTable.AddColumn(column);

            column = new TableResultColumn("Mode") { LabelFunction = SoftpanelResources.Methods.Mode, GetFunction = i => GetModeString(i), };
            MarkerTable.AddColumn(column);

            // StyleFunc colours the trace cell with the adapter's brush for this view.
            column = new TableResultColumn("Trace") { LabelFunction = SoftpanelResources.Methods.Trace, GetFunction = i => GetTraceNumberString(i), StyleFunc=i=>_markerAdapter.GetTraceBrush(i, View)};
            MarkerTable.AddColumn(column);

            column = new TableResultColumn("Delta") { LabelFunction = () => "", GetFunction = i => GetDeltaString(i) };
            MarkerTable.AddColumn(column);

            column = new TableResultColumn("XValue") { LabelFunction = () => "X", GetFunction = i => GetXString(i) };
            MarkerTable.AddColumn(column);

            column = new TableResultColumn("YValue") { LabelFunction = () => "Y", GetFunction = i => GetYString(i) };
            MarkerTable.AddColumn(column);            
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && MarkerTable != null)
            {
                // Clearing the row count function drops the lambda that refers to this view model
                // and its adapter.
                MarkerTable.RowCountFunction = null;
            }

            base.Dispose(isDisposing);
        }

        protected virtual string GetModeString(int index)
        {
            var mode = _markerAdapter.GetMode(index);
            switch (mode)
            {
                case MarkerMode.Normal:
                    return "N";
                case MarkerMode.Fixed:
                    return "F";
                case MarkerMode.Delta:
                    // Delta mode appends what the adapter reports as the reference for this
                    // marker.
                    return "Δ" + _markerAdapter.GetReferenceTo(index);
                case MarkerMode.Off:
                default:
                    return "";
            }
        }

        protected virtual string GetTraceNumberString(int index)
        {
            if (!_markerAdapter.GetState(index))
            {
                return "";
            }
            else
            {
                // Trace numbers from the adapter are 0-based; adding one shows trace 0 as "1".
                return (_markerAdapter.GetTraceNumber(index) + 1).ToString();
            }
        }

        protected virtual string GetDeltaString(int index)
        {
            // The flag appears only when the marker is on and also in delta mode.
            if (_markerAdapter.GetState(index) && _markerAdapter.GetMode(index) == MarkerMode.Delta)
            {
                return "(Δ) ";
            }
            else
            {
                return "";
            }
        }

        protected virtual string GetXString(int index)
        {
            if (!_markerAdapter.GetState(index))
            {
                return "";
            }
            else
            {
                // X text comes from the measurement's data dictionary under the adapter's X key,
                // taking the FormattedValue of the 0-based row.
                return Measurement.DataDictionary.SafeGet<IDoubleParameterArray>(_markerAdapter.Keys.X)[index].FormattedValue;
            }
        }

        protected virtual string GetYString(int index)
        {
            if (!_markerAdapter.GetState(index))
            {
                return "";
            }
            else
            {
                return _markerAdapter.GetTableYString(index);
            }
        }

		#region update title and name during runtime
        /// <summary>
        /// Nothing changes without a WindowTitle; otherwise the name function set in Initialize is
        /// replaced as well.
        /// </summary>
        public void UpdateWindowTitle(string winTitle, Func<string> resNameFunc)
        {
            if (WindowTitle != null)
            {
                WindowTitle.Value = winTitle;
                Name.GetFunction = resNameFunc;
            }
        }
        #endregion
        public void UpdateResultNumber(int newResultNumber)
        {
            ResultNumber = newResultNumber;
        }
        #endregion Protected Methods
    }
}
