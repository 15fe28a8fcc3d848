/*
 * Drives the gate view's zero-span traces. Each refresh runs the base refresh, then, if the
 * GateView flag is set, fills the first trace from the zero-span trace and, when the measurement's
 * holder enables the unseen trace, the second from the sync trace, both with the holder's valid
 * point count.
 */
using Agilent.SA.Measurements;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.SpuriousEmission;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.SpuriousEmission
{
    internal class SpurGateViewModel : GateViewViewModel
    {
        private readonly IZeroSpanTraceHolder _zeroSpanTraceHolder;

        public SpurGateViewModel(
            IViewDataEx viewData,
            ValuesInfo info,
            IViewModel parent,
            Locator locator,
            ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            // The holder comes from the measurement once, at construction, and is read on every
            // refresh.
            _zeroSpanTraceHolder = viewData.Measurement.GetInterface<IZeroSpanTraceHolder>();
        }

        protected override void Refresh()
        {
            base.Refresh();

            var gateView = Data.SafeGet<IBooleanParameter>("GateView");

            // When the flag is false the traces stay as the base refresh left them and no change
            // is raised.
            if (gateView.Value)
            {
                // get zero span trace
                var zeroSpanTraceValue = Data.SafeGet<SAListParameter<float>>(SpuriousEmissionNameStrings.ZeroSpanTrace).Value;

                Traces[0].IsVisible = true;
                Traces[0].Update(zeroSpanTraceValue, _zeroSpanTraceHolder.NumberOfValidPoints);

                if (_zeroSpanTraceHolder.EnableUnseenTrace)
                {
                    // get zero span sync trace
                    var zeroSpanSyncTraceValue = Data.SafeGet<SAListParameter<float>>(SpuriousEmissionNameStrings.ZeroSpanSyncTrace).Value;

                    Traces[1].IsVisible = true;
                    Traces[1].Update(zeroSpanSyncTraceValue, _zeroSpanTraceHolder.NumberOfValidPoints);
                }
                else
                {
                    // Hidden here so a sync trace shown before stays off once the unseen trace is
                    // disabled.
                    Traces[1].IsVisible = false;
                }

                // Raised once after both traces are set, so the view redraws them together.
                NotifyOfPropertyChange(() => Traces);
            }
        }
    }
}
