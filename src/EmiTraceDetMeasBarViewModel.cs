/*
 * Fills one EMI trace pull-down by copying the values of the slice at its trace index in the
 * parent's EmiTraceDetMeasBarViewData.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(EmiTraceDetMeasBarView))]
    internal class EmiTraceDetMeasBarViewModel : SettingsPanelViewModelEx
    {        
        private int _index;

        public EmiTraceDetMeasBarViewModel(IViewDataEx viewData, int traceNum, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
           base(viewData, parent, viewLocator, serviceContext)
        {
            // _index is set before Initialize because Initialize reads it.
            if (GetType() == typeof(EmiTraceDetMeasBarViewModel))
            {
                _index = traceNum;
                Initialize(viewData);
            }
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();

            // viewData must be an EmiTraceDetMeasBarViewData; otherwise the cast yields null and
            // the next line throws.
            var emiviewdata = viewData as EmiTraceDetMeasBarViewData;
            ValueUtils.AddValuesByName(this, emiviewdata.TracePropertyCollection[_index], null, null);
        }

    }
}
