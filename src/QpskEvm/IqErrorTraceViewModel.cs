/*
 * Draws a demodulation error vector as a trace. UpdateResults reads the list parameter named by
 * GraphInfo.TraceName and loads the whole vector into the first trace, then raises a change notice
 * on Traces.
 */
using Agilent.SA.Dsp;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.QpskEvm;
using Xsa.Presentation.Common;
using InstrumentModes = Agilent.SA.InstrumentModes;
using Agilent.SA.Instrument.Shared;
using Keysight.XFramework.Common;
using Agilent.SA.GpsaEngine;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.QpskEvm
{
    class IqErrorTraceViewModel : DemodErrorTraceViewModel
    {
        internal IqErrorTraceViewModel(GraphViewInfo graphViewInfo, IViewDataEx viewData,
            IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(graphViewInfo, viewData, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(IqErrorTraceViewModel))
                Initialize();
        }

        protected override void UpdateResults()
        {
            var errorVector = Data.SafeGet<Keysight.SA.Data.SAListParameter<double>>(GraphInfo.TraceName).Value;
            // If the vector is empty, the trace keeps its previous contents and no change is
            // signalled.
            if (errorVector.Length == 0)
                return;

            // The whole vector goes into the first trace, with its length given as both count
            // arguments.
            Traces[0].Update(errorVector, 0, 1, errorVector.Length, errorVector.Length);
            NotifyOfPropertyChange(() => this.Traces);
        }

    }
}
