/*
 * Drives the gated trace display of channel power. After the base refresh, when GateView is on, it
 * loads the gate trace into trace 0 and, when the holder allows it, the gate sync trace into trace
 * 1. Both traces are cut to the holder's count of valid points.
 */
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Chp
{
    internal class ChpGateViewModel : GateViewViewModel
    {
        private IZeroSpanTraceHolder _zeroSpanTraceHolder;

        public ChpGateViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator,
                                ServiceContext serviceContext) : base(viewData, info, parent, locator, serviceContext)
        {
            // The holder is fetched once here and read on every refresh for the valid point count
            // and the sync trace switch.
            _zeroSpanTraceHolder = viewData.Measurement.GetInterface<IZeroSpanTraceHolder>();
        }

        protected override void Refresh()
        {
            base.Refresh();

            var isGateViewOn = Data.SafeGet<IBooleanParameter>("GateView");
            if (isGateViewOn.Value)
            {
                var gateTrace = Data.SafeGet<SAListParameter<float>>("GateViewTrace").Value;
                Traces[0].IsVisible = true;
                Traces[0].Update(gateTrace, _zeroSpanTraceHolder.NumberOfValidPoints);

                if (_zeroSpanTraceHolder.EnableUnseenTrace)
                {
                    var gateSyncTrace = Data.SafeGet<SAListParameter<float>>("GateSyncTrace").Value;
                    Traces[1].IsVisible = true;
                    Traces[1].Update(gateSyncTrace, _zeroSpanTraceHolder.NumberOfValidPoints);
                }
                else
                {
                    // Hides trace 1 so an earlier sync trace is not left on screen.
                    Traces[1].IsVisible = false;
                }

                // The change is raised only while gate view is on; when it is off, the traces keep
                // their last state.
                NotifyOfPropertyChange(() => Traces);
            }
        }
    }
}
