/*
 * Shows one trace's detector settings in the measurement bar by adding the values from that
 * trace's entry in the property collection.
 */
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SweptSA
{
    [View(typeof(TraceDetMeasBarView))]
    class TraceDetMeasBarViewModel : SettingsPanelViewModelEx
    {
        private int _index;

        #region ctor

        public TraceDetMeasBarViewModel(IViewDataEx viewData, int traceNum, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
           : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(TraceDetMeasBarViewModel))
            {
                // The trace number is stored before Initialize, which uses it as the collection
                // index; viewData must be a TraceDetMeasBarViewData, or the cast throws.
                _index = traceNum;
                Initialize(viewData);
            }
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();
            ValueUtils.AddValuesByName(this, ((TraceDetMeasBarViewData)viewData).TracePropertyCollection[_index]);
        }
        #endregion ctor
    }
}
