/*
 * Shows phase error against bit position for the phase and frequency error measurement. The data
 * comes from a list parameter chosen by GraphInfo and is drawn as a symbol trace, with optional
 * bit dots and marker annotations in bits.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Controls;
using Xsa.Presentation.Graph;


namespace Xsa.Presentation.Pfer
{
    internal class PhaseErrorTraceViewModel : DemodErrorTraceViewModel
    {
        internal PhaseErrorTraceViewModel(GraphViewInfo graphViewInfo, IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(graphViewInfo, viewData, parent, locator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass must call it itself once its
            // own setup is done.
            if (GetType() == typeof(PhaseErrorTraceViewModel))
            {
                Initialize();
            }
        }

        protected override void AddGraphRefreshActionValues()
        {
            AddValue(new DependencyValue(Data, "BitDots", true, Data.SafeGet<IBooleanParameter>("BitDots")) { ChangedAction = this.UpdateDisplaySyncRootTimeStamp });
        }

        protected override void UpdateResults()
        {
            SAListParameterArray<double> array = Data.SafeGet<SAListParameterArray<double>>(GraphInfo.TraceName);
            // An empty list leaves the existing trace as it was.
            if (array[GraphInfo.TraceIndex].Value.Length == 0)
            {
                return;
            }

            var trace = ((SymbolTrace)Traces[0]);
            // The BitDots setting is reapplied on every refresh, and its change handler above
            // triggers that refresh.
            trace.IsSymbolVisible = Data.SafeGet<IBooleanParameter>("BitDots").Value;
            trace.XPointsPerSymbol = 10;
            trace.Update(array[GraphInfo.TraceIndex].Value, 0.5, 0.1, array[GraphInfo.TraceIndex].Value.Length);
            NotifyOfPropertyChange(() => Traces);
        }

        protected override int GetXScalePrecision()
        {
            return 2;
        }

        protected override void SetMarkerXAnnotation(ValueConverter xValueConverter)
        {
            // The incoming converter is ignored; marker x text is always shown in bits with two
            // decimals, so 12.3 becomes "12.30".
            SingleUnitConverter xValueConverter2 = new SingleUnitConverter(SoftpanelResources.BitsUnit, "{0:f2}");
            base.SetMarkerXAnnotation(xValueConverter2);
        }

        protected override object GetMarkerYValue(int index)
        {
            // The cast requires MarkerAdapter to be a PferMarkerAdapter; any other adapter throws
            // InvalidCastException here.
            return ((PferMarkerAdapter)MarkerAdapter).GetMarkerAnnotationYValue(index);
        }
    }
}
