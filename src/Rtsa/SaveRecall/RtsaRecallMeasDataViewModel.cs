/*
 * Provides the recall page for measurement data, keeping the base page and changing only how its
 * trace selector is built. The override returns an RTSA recall trace manager, so trace labels and
 * the entry count follow the shared RTSA trace logic.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Rtsa.SaveRecall
{
    using System;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Xsa.Presentation.SaveRecall;

    [Keysight.XFramework.Presentation.View(typeof(Xsa.Presentation.SaveRecall.RecallMeasDataView))]
    public class RtsaRecallMeasDataViewModel : RecallMeasDataTraceViewModel
    {
        public RtsaRecallMeasDataViewModel
        (
            IViewDataEx model,
            Keysight.XFramework.Presentation.IViewModel parent,
            Keysight.XFramework.Common.Locator viewLocator,
            Keysight.XFramework.Common.ServiceContext serviceContext
        )
            : base(model, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(RtsaRecallMeasDataViewModel))
            {
                Initialize();
            }
        }

        protected override ISaveRecallSelectionViewDataManager<TraceWOAll> CreateTraceViewDataManager(string traceValueName,
                                                                                                      Func<string> traceLabelFunc)
        {
            // Both flags are true, so the base manager's selected-trace lookup is kept and PVT
            // traces are counted. The entry count is therefore the full default rather than only
            // the spectrum-trace count.
            return new RtsaRecallTraceViewDataManager(ViewData, Data, AddValue, traceValueName, traceLabelFunc, true, true);
        }
    }
}
