/*
 * Base of the recall page for measurement data. It owns a trace selection that subclasses pass to
 * their data type entries, and the subclasses supply the data types themselves. Initialize creates
 * the selection, runs the base setup, adds the selection's value and then wires the recall panel.
 * Opening reads the selection again each time the page is shown.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SaveRecall
{
    /// <summary>
    /// The measurement data page of the recall panel, with the selection of the trace a recalled
    /// trace goes into. Subclasses list the data types.
    /// </summary>
    [View(typeof(RecallMeasDataView))]
    public abstract class RecallMeasurementDataViewModel : SaveRecallBaseDataViewModel<MeasurementDataType>
    {
        protected RecallMeasurementDataViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext)
        {
        }

        protected override bool IsSave
        {
            get { return false; }
        }

        /// <summary>The trace selection of the page.</summary>
        protected ISaveRecallSelectionViewDataManager<TraceWOAll> TraceViewDataManager { get; private set; }

        public override void Initialize()
        {
            // The selection is created before base initialization so that it already exists for
            // overrides that read it, such as the trace page's data type definition. Its
            // Initialize, which adds its value, waits until after the base setup.
            TraceViewDataManager = CreateTraceViewDataManager(ValueNames.TraceRecallShadow, SoftpanelResources.Methods.Trace);
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.MeasurementData;
            TraceViewDataManager.Initialize();
            InitializeSaveRecallPanel("RecallMeasDataSaveRecallPanel", "RecallMeasDataFromFile", SoftpanelResources.Methods.RecallFrom);
        }

        protected virtual ISaveRecallSelectionViewDataManager<TraceWOAll> CreateTraceViewDataManager(string traceValueName, Func<string> traceLabelFunc)
        {
            return new RecallTraceViewDataManager(ViewData, Data, AddValue, traceValueName, traceLabelFunc);
        }

        public override void Opening()
        {
            base.Opening();
            TraceViewDataManager.RefreshOnReentry();
        }
    }
}
