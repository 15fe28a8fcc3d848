/*
 * Completes the constellation state editor page by giving it a constellation graph as its result
 * and tying that graph to the table selection. Selecting a row sets the content-changed flag. Each
 * Refresh highlights the reference point of the current row, redraws the graph unless Continuous
 * Mode is on, and then clears the flag.
 */
using Agilent.SA.Measurements.DDemod;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graphs;
using Xsa.Presentation.Graphs.RenderCallbacks;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    internal class EditConstlnStateModel : EditConstlnStateModelBase
    {

        #region member fields

        private EditConstlnStateTraceViewModel _iqMeasPolarResultVm;

        #endregion member fields


        #region Constructor

        public EditConstlnStateModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(EditConstlnStateModel))
                Initialize();
        }

        #endregion Constructor

        #region Operation

        protected void Initialize()
        {
            // Must run first: the base setup creates _localDataTable, which the selection handler
            // below subscribes to.
            base.Initialize();

            // A trace result legacy to show constln marker
            _iqMeasPolarResultVm = new EditConstlnStateTraceViewModel(this.ViewData, this, this.ViewLocator.CreateChild("Constellation State Mapping"), this.ServiceContext)
            {
                ShowResultMenu = {IsVisible = false}
            };
            // The graph fills the Result slot and is also added as a child page.
            Result.Value = _iqMeasPolarResultVm;
            this.AddChild(Result.Value, true, false);

            var viewLocalValue = new LocalStringValueEx("GraphTitle") { Value = "Constellation Graph" };
            AddValue(viewLocalValue);

            _localDataTable.SelectedRowIndexValue.Changed += (sender, args) => { OnSelectedRowIndexValueChanged();};
        }


        private void OnSelectedRowIndexValueChanged()
        {
            _isCellContentChanged = true;
        }

        protected override void Refresh()
        {
            // The current row index is used directly as the highlighted point index; for example,
            // row 5 highlights the sixth reference point.
            int selectRowIndex = _localDataTable.CurrentCell.RowIndex;
            _iqMeasPolarResultVm.ReferencePointCirclePositions.HighlightPosition = selectRowIndex;

            base.Refresh();

            // With Continuous Mode on, the graph is not redrawn here; otherwise it is redrawn on
            // every Refresh.
            if (!((IBooleanParameter)Data.SafeGet<IBooleanParameter>("Continuous Mode")).Value)
            {
                _iqMeasPolarResultVm.RefreshResults();
            }
            _isCellContentChanged = false;
        }

        #endregion Operation
    }
}
