/*
 * Per-symbol EVM view that plots every trace point along an x axis starting at the measurement
 * offset.
 */
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.WlanEvm;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Linq.Expressions;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    sealed class EvmVsSymbolViewModel : WlanEvmTraceResultViewModelBase, IEvmWindow
    {
        private IIntParameter _measOffset;

        internal EvmVsSymbolViewModel(GraphViewInfo graphViewInfo,
                               IViewDataEx viewData, IViewModel parent, Locator locator,
                               ServiceContext serviceContext)
                : base(graphViewInfo, viewData, parent, locator, serviceContext)

        {
            // The base constructor skips initialization for this derived type, so the trace and
            // the offset are both fetched here.
            this.Initialize();
        }

        private void Initialize()
        {
            base.Initialize();
            _measOffset = Data.SafeGet<IIntParameter>(NameStrings.MeasOffset);
        }
        
        protected override void UpdateResults()
        {
            if (_trace == null || _trace.Value.Length < 1)
                return;

            // The count is the whole trace and x starts at the offset, so offset 5 with 100
            // symbols covers 5 to 104.
            int intervalValue = _trace.Value.Length;
            double offset = _measOffset.Value;
            Traces[0].Update(_trace.Value, offset, 1, intervalValue);


            NotifyOfPropertyChange(() => Traces);
        }
    }
}
