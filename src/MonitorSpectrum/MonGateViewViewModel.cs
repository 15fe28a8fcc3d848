/*
 * Extends the gate view so that, while the GateView parameter is true, its traces show zero-span
 * data. That data comes from the measurement's IZeroSpanTraceHolder, which is fetched once at
 * construction. A second, unseen trace is shown only when the holder enables it.
 */
using System.Diagnostics;

using Agilent.SA.Measurements;
using Agilent.SA.Measurements.MonitorSpectrum;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.MonitorSpectrum
{
    internal class MonGateViewViewModel : GateViewViewModel
    {
        private IZeroSpanTraceHolder _zeroSpanTraceHolder;

        public MonGateViewViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent,
            Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            _zeroSpanTraceHolder = viewData.Measurement.GetInterface<IZeroSpanTraceHolder>();
        }

        protected override void Refresh()
        {
            base.Refresh();

            var gateView = Data.SafeGet<IBooleanParameter>("GateView");
            // When GateView is false, nothing beyond base.Refresh runs, so the trace visibility is
            // not touched here.
            if (gateView.Value)
            {
                Traces[0].IsVisible = true;

                // Trace 0 is drawn from NumberOfValidPoints points, while trace 1 uses DataAmount.
                // This path expects at least two traces to exist.
                Traces[0].Update(_zeroSpanTraceHolder.Trace, _zeroSpanTraceHolder.NumberOfValidPoints);
                if (_zeroSpanTraceHolder.EnableUnseenTrace)
                {
                    Traces[1].IsVisible = true;
                    Traces[1].Update(_zeroSpanTraceHolder.UnseenTrace, _zeroSpanTraceHolder.DataAmount);
                }
                else
                {
                    Traces[1].IsVisible = false;
                }
                NotifyOfPropertyChange(() => Traces);
            }
        }
    }
}
