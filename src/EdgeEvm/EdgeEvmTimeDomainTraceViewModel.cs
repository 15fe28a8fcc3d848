using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.EdgeEvm
{
    /// <summary>
    /// Magnitude error, phase error or EVM versus symbol trace, with optional symbol dots. Which of
    /// the three it shows comes from the GraphViewInfo it is given.
    /// </summary>
    internal class EdgeEvmTimeDomainTraceViewModel : DemodErrorTraceViewModel
    {
        internal EdgeEvmTimeDomainTraceViewModel(GraphViewInfo graphViewInfo, IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(graphViewInfo, viewData, parent, locator, serviceContext)
        {
            // This runs only when the object is exactly this class, so a subclass is not
            // initialized here.
            if (GetType() == typeof(EdgeEvmTimeDomainTraceViewModel))
            {
                Initialize();
            }
        }

        protected override void AddGraphRefreshActionValues()
        {
            // "SymbolDots" is the meas display option shown for these three results.
            AddValue(new DependencyValue(Data, "SymbolDots", true, Data.SafeGet<IBooleanParameter>("SymbolDots")) { ChangedAction = this.UpdateDisplaySyncRootTimeStamp });
        }

        protected override void UpdateResults()
        {
            SAListParameterArray<double> array = Data.SafeGet<SAListParameterArray<double>>(GraphInfo.TraceName);
            // An empty trace leaves the previous drawing in place.
            if (array[GraphInfo.TraceIndex].Value.Length == 0)
            {
                return;
            }

            var trace = ((SymbolTrace)Traces[0]);
            trace.IsSymbolVisible = Data.SafeGet<IBooleanParameter>("SymbolDots").Value;
            trace.Update(array[GraphInfo.TraceIndex].Value, 0, 1, array[GraphInfo.TraceIndex].Value.Length);
            NotifyOfPropertyChange(() => Traces);
        }

        protected override object GetMarkerYValue(int index)
        {
            // The adapter's Y key is empty, so the readout comes from its handler instead. The
            // marker adapter of these graphs is always an EdgeEvmMarkerAdapter.
            return ((EdgeEvmMarkerAdapter)MarkerAdapter).GetMarkerAnnotationYValue(index);
        }
    }
}
