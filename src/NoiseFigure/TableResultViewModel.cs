/*
 * View model for the noise figure result table. Initialize builds a TableResultViewData in table
 * view with no values info and republishes each of its values as this model's own. Refresh keeps
 * the table's selected row in step with the table position parameter.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.NoiseFigure
{
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements.NoiseFigure;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    [View(typeof(TableResultView))]
    internal class TableResultViewModel : ResultViewModelEx
    {
        private TableResultViewData _tableResultViewData;
        /// <summary>
        /// The datatable
        /// </summary>
        public LocalDataTable ResultTable
        {
            get
            {
                return this._tableResultViewData.ResultTable;
            }
        }


        public TableResultViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only the exact type initializes here; a derived view model must call Initialize
            // itself after its own construction.
            if (this.GetType() == typeof(TableResultViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            _tableResultViewData = new TableResultViewData(this.Measurement, null, base.ServiceContext, true);
            // Re-adding each value lets the view bind to the table and selection through this view
            // model.
            foreach (string item in _tableResultViewData.Values.Keys)
            {
                IViewValue value = _tableResultViewData.Values[item];
                base.AddValue(value);
            }
        }

        protected override void Refresh()
        {
            base.Refresh();
            IIntParameter intParameter = base.Data.SafeGet<IIntParameter>(NameStrings.TablePosition);
            // The one-based table position becomes a zero-based row, clamped to 0, so a position
            // of 1 or 0 both select the first row.
            int currentPoint = intParameter.Value - 1;
            if (currentPoint <= 0)
            {
                currentPoint = 0;
            }
            // Setting only on a change avoids a redundant write. When it is set, the view data's
            // change handler computes position plus one, finds it equal to TablePosition and
            // leaves the parameter alone.
            if (_tableResultViewData.SelectedIndex.Value != currentPoint)
            {
                _tableResultViewData.SelectedIndex.Value = currentPoint;
            }
        }
    }
}
