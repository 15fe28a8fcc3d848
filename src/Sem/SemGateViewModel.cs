/*
 * Draws the zero-span traces of the gate view on top of the standard gate view model. Refresh
 * first lets the base refresh. Then, only while the GateView parameter is true, it copies the
 * zero-span trace into the first trace. When the holder enables the unseen trace, it also copies
 * the sync trace into the second trace.
 */
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Sem
{
    class SemGateViewModel : GateViewViewModel
    {
        private IZeroSpanTraceHolder _zeroSpanTraceHolder;

        public SemGateViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            // Fetched once at construction; Refresh reads the valid-point count and the
            // unseen-trace flag from it on every pass.
            _zeroSpanTraceHolder = viewData.Measurement.GetInterface<IZeroSpanTraceHolder>();
        }

        protected override void Refresh()
        {
            base.Refresh();

            Keysight.SA.Data.IBooleanParameter parameterGateView =
                Data.SafeGet<Keysight.SA.Data.IBooleanParameter>("GateView");
            if (parameterGateView.Value == true)
            {
                Keysight.SA.Data.SAListParameter<float> listParameter =
                    Data.SafeGet<Keysight.SA.Data.SAListParameter<float>>("ZeroSpanTrace");

                Traces[0].IsVisible = true;
                Traces[0].Update(listParameter.Value, _zeroSpanTraceHolder.NumberOfValidPoints);

                if (_zeroSpanTraceHolder.EnableUnseenTrace == true)
                {
                    Keysight.SA.Data.SAListParameter<float> syncTraceParameter =
                                Data.SafeGet<Keysight.SA.Data.SAListParameter<float>>("ZeroSpanSyncTrace");

                    Traces[1].IsVisible = true;
                    Traces[1].Update(syncTraceParameter.Value, _zeroSpanTraceHolder.NumberOfValidPoints);
                }
                else
                {
                    Traces[1].IsVisible = false;
                }
                // Raised only inside the gate-view branch, so when GateView is false this method
                // leaves both traces as they were.
                NotifyOfPropertyChange(() => Traces);
            }
        }
    }
}
