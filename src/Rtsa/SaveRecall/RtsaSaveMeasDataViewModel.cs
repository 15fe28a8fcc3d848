/*
 * Provides the save page for measurement data, which extends the swept-SA page in two ways. It
 * adds a Histogram data type when a density-result on/off parameter is present. It also builds its
 * trace selector through the RTSA save trace manager, which uses an RTSA-specific selector
 * parameter.
 */
using Agilent.SA.Vsa;
using Keysight.XFramework.Presentation;
namespace Xsa.Presentation.Rtsa.SaveRecall
{
    using System;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Serialize;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Xsa.Presentation.SaveRecall;
    using Xsa.Presentation.SweptSA.SaveRecall;

    [Keysight.XFramework.Presentation.View(typeof(Xsa.Presentation.SaveRecall.SaveRecallMeasDataView))]
    public class RtsaSaveMeasDataViewModel : SaSaveMeasDataViewModel
    {
        public RtsaSaveMeasDataViewModel
        (
            IViewDataEx model,
            Keysight.XFramework.Presentation.IViewModel parent,
            Keysight.XFramework.Common.Locator viewLocator,
            Keysight.XFramework.Common.ServiceContext serviceContext
        )
            : base(model, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(RtsaSaveMeasDataViewModel))
            {
                Initialize();
            }
        }

        protected override void InitializeDataTypeDefinition()
        {
            // Base entries are added first, so Histogram is appended after them.
            base.InitializeDataTypeDefinition();
            // The Histogram entry is added only when this parameter exists and is boolean;
            // otherwise the base entries and base default stand.
            IBooleanParameter param = Data[Xsa.Names.DensityResultState] as IBooleanParameter;
            if (param != null)
            {
                // The entry pairs the Histogram data type and container with that on/off parameter
                // and a message about Histogram needing to be on.
                AddDataTypeEntry(new SaveRecallOnOffDataTypeEntry<MeasurementDataType>(MeasurementDataType.Histogram, DataContainerType.Histogram, param,
                                                                                       "Histogram must be on to save Histrogram as Meas Results", 4));
                // Histogram replaces the base default, but only in this branch.
                DefaultDataType = MeasurementDataType.Histogram;
            }
        }

        protected override ISaveRecallSelectionViewDataManager<TraceWAll> CreateTraceViewDataManager(string traceValueName,
                                                                                                     Func<string> traceLabelFunc)
        {
            // Unlike the recall page, useSelectedTrace is false here. The selector parameter is
            // looked up under the RTSA save-trace key, and comes back null if no dictionary holds
            // it. PVT traces are still counted.
            return new RtsaSaveTraceViewDataManager(ViewData, Data, AddValue, traceValueName, traceLabelFunc, false, true);
        }
    }
}
