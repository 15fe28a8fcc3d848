/*
 * Per-subcarrier EVM view that, on top of the inherited carrier-axis trace update, publishes the
 * same values as bar data with a start point and a fixed bottom value, and draws in the
 * non-symmetric plus/minus style.
 */
using Agilent.SA.Graph.DrawEngine.Wpf;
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
    sealed class EvmVsCarrierViewModel : WlanVsCarrierViewModel, IEvmWindow
    {
        internal EvmVsCarrierViewModel(GraphViewInfo graphViewInfo,
                               IViewDataEx viewData, IViewModel parent, Locator locator,
                               ServiceContext serviceContext)
                : base(graphViewInfo, viewData, parent, locator, serviceContext)
        {
            this.Initialize();
        }

        private void Initialize()
        {
            base.Initialize();

            // The floor of -100 is published along with the bar data; BarValues starts as an empty
            // holder that UpdateResults fills.
            BottomValue = -100;
            BarValues = new SAListParameter<float>();
        }

        protected override GraphDrawType GetGraphDrawType()
        {
            return GraphDrawType.PlusMinusNonSymmetric;
        }

        protected override void UpdateResults()
        {
            if (_trace == null || _trace.Value.Length < 1 || _measuredSymbols.Value < 1)
                return;

            int intervalValue = _totalSubCarrierNum.Value;
            // Centres the carrier axis on zero: 64 subcarriers start at -32, and an odd count such
            // as 53 starts at -26 by integer division.
            int startPoint = -(_totalSubCarrierNum.Value / 2);

            // The bar properties are set and announced before the trace itself is updated.
            UpdateLineInfo(startPoint);

            Traces[0].Update(_trace.Value, startPoint, 1, intervalValue);
            NotifyOfPropertyChange(() => Traces);
        }

        private void UpdateLineInfo(int startPoint)
        {
            StartPoint = startPoint;
            BarValues.Value = _trace.Value;
            NotifyOfPropertyChange(() => StartPoint);
            NotifyOfPropertyChange(() => BottomValue);
            NotifyOfPropertyChange(() => BarValues);
        }

    }
}
