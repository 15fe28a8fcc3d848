/*
 * Carrier-axis EVM trace view model that fetches the measured symbol count and the total
 * subcarrier count, then plots the trace centred on subcarrier zero.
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
    class WlanVsCarrierViewModel : WlanEvmTraceResultViewModelBase
    {
        protected IIntParameter _measuredSymbols;
        protected IIntParameter _totalSubCarrierNum;

        /// <summary>
        /// Does not initialize; derived constructors must call Initialize, since the base
        /// constructor also skips it for derived types.
        /// </summary>
        public WlanVsCarrierViewModel(GraphViewInfo graphViewInfo,
                               IViewDataEx viewData, IViewModel parent, Locator locator,
                               ServiceContext serviceContext) 
			   : base(graphViewInfo, viewData, parent, locator, serviceContext)
        {
        }

        protected void Initialize()
        {
            base.Initialize();
            _measuredSymbols = Data.SafeGet<IIntParameter>(NameStrings.MeasInterval);
            _totalSubCarrierNum = Data.SafeGet<IIntParameter>(NameStrings.TotalSubCarrierNum);
        }

        protected override void UpdateResults()
        {
            // Nothing is drawn until at least one symbol has been measured.
            if (_trace == null || _trace.Value.Length < 1 || _measuredSymbols.Value < 1)
                return;

            // The point count comes from the subcarrier total rather than the trace length; 64
            // carriers start at -32.
            int intervalValue = _totalSubCarrierNum.Value;
            int startPoint = -(_totalSubCarrierNum.Value / 2);

            Traces[0].Update(_trace.Value, startPoint, 1, intervalValue);
            NotifyOfPropertyChange(() => Traces);
        }
    }
}
