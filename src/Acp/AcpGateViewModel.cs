/*
 * Draws the gated zero-span result. Each refresh first runs the base refresh, then acts only while
 * the "GateView" boolean is on. It loads the zero-span trace into the first graph trace. If the
 * measurement's zero-span holder enables the unseen trace, it loads the sync trace into the second
 * graph trace; otherwise it hides that trace. The holder is fetched once in the constructor, and
 * its count of valid points limits both traces.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using GateViewViewModel = Xsa.Presentation.GateViewViewModel;
using IZeroSpanTraceHolder = Agilent.SA.Measurements.IZeroSpanTraceHolder;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Acp
{
    internal class AcpGateViewModel : GateViewViewModel
    {
        private readonly IZeroSpanTraceHolder _zeroSpanTraceHolder;

        public AcpGateViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent,
            Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            ResultName = "Gate";
            // Fetched once from the measurement; later refreshes only read NumberOfValidPoints and
            // EnableUnseenTrace from it.
            _zeroSpanTraceHolder = viewData.Measurement.GetInterface<IZeroSpanTraceHolder>();
        }

        protected override void Refresh()
        {
            base.Refresh();

            var gateViewParam = Data.SafeGet<IBooleanParameter>("GateView");

            // When GateView is off, both traces keep whatever state earlier refreshes left them
            // in.
            if (gateViewParam.Value)
            {
                // Single trace update
                var zeroSpanTraceParam =
                    Data.SafeGet<SAListParameter<float>>("ZeroSpanTrace").Value;
                Traces[0].IsVisible = true;
                Traces[0].Update(zeroSpanTraceParam, _zeroSpanTraceHolder.NumberOfValidPoints);

                // Unseen trace update
                if (_zeroSpanTraceHolder.EnableUnseenTrace)
                {
                    var syncTraceParam = Data.SafeGet<SAListParameter<float>>("ZeroSpanSyncTrace").Value;

                    Traces[1].IsVisible = true;
                    Traces[1].Update(syncTraceParam, _zeroSpanTraceHolder.NumberOfValidPoints);
                }
                else
                {
                    // The trace is hidden explicitly so a sync trace drawn while the unseen trace
                    // was on does not stay visible after it is turned off.
                    Traces[1].IsVisible = false;
                }

                // Raised once, after both traces are set, so the view redraws them together.
                NotifyOfPropertyChange(() => Traces);
            }
        }
    }
}
