/*
 * Extends the gate view so that, while the GateView flag is on, the first trace shows the
 * measurement's zero-span trace and the second trace is hidden.
 */
using Agilent.SA.Measurements;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    internal class InBandEmissionsGateViewViewModel : GateViewViewModel
    {
        private IZeroSpanTraceHolder _zeroSpanTraceHolder;

        public InBandEmissionsGateViewViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            // The zero-span holder is fetched once from the measurement here and then read on
            // every refresh.
            _zeroSpanTraceHolder = viewData.Measurement.GetInterface<IZeroSpanTraceHolder>();
        }

        protected override void Refresh()
        {
            base.Refresh();

            // When GateView is off, the traces stay as the base refresh left them.
            if (Data.SafeGet<IBooleanParameter>("GateView").Value)
            {
                Traces[0].IsVisible = true;
                // Only the holder's valid points are drawn, using the count the holder reports.
                Traces[0].Update(_zeroSpanTraceHolder.Trace, _zeroSpanTraceHolder.NumberOfValidPoints, int.MaxValue);
                Traces[1].IsVisible = false;
                NotifyOfPropertyChange(() => Traces);
            }
        }
    }
}
