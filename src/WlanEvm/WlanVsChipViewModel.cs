/*
 * Chip-axis EVM trace view model that plots the trace from the measurement offset, capping the
 * number of points at a result length read from the data.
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
    class WlanVsChipViewModel : WlanEvmTraceResultViewModelBase
    {
        private IIntParameter _measInterval;
        private IIntParameter _measOffset;
        /// <summary>
        /// Leaves initialization to derived constructors, which must call Initialize so that the
        /// trace and both parameters are fetched.
        /// </summary>
        public WlanVsChipViewModel(GraphViewInfo graphViewInfo,
                               IViewDataEx viewData, IViewModel parent, Locator locator,
                               ServiceContext serviceContext)
			   : base(graphViewInfo, viewData, parent, locator, serviceContext)
        {
        }

        protected void Initialize()
        {
            base.Initialize();

            _measInterval = Data.SafeGet<IIntParameter>(NameStrings.ActuralResultLen);
            _measOffset = Data.SafeGet<IIntParameter>(NameStrings.MeasOffset);
        }

        protected override void UpdateResults()
        {
            if (_trace == null || _trace.Value.Length < 1)
                return;

			int intervalValue = _trace.Value.Length;
			// The point count is the smaller of the trace length and the result length: 1000
			// values with a result length of 800 plot 800 points, starting at the offset.
			if (intervalValue > _measInterval.Value)
				intervalValue = _measInterval.Value;
			
			int offset = _measOffset.Value;
            Traces[0].Update(_trace.Value, offset, 1, intervalValue); 

            NotifyOfPropertyChange(() => Traces);
        }
    }
}
