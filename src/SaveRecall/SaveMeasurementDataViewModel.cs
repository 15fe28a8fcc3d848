/*
 * Saves measurement data from the trace picked by a trace selection, whose value is stored under
 * the trace save shadow name. Initialize must create the trace selection before calling
 * base.Initialize. The base calls InitializeDataTypeDefinition, which wraps that selection in the
 * trace entry. Afterwards the selection initializes its own values and the file browser is added.
 * Each time the page opens again, Opening refreshes the trace selection.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Agilent.SA.Vsa;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SaveRecall
{
    /// <summary>
    /// The measurement data page of the save panel, with a trace selection. It offers the selected
    /// trace; subclasses list other data types.
    /// </summary>
    [View(typeof(SaveRecallMeasDataView))]
    public class SaveMeasurementDataViewModel : SaveRecallBaseDataViewModel<MeasurementDataType>
    {
        public SaveMeasurementDataViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(SaveMeasurementDataViewModel))
            {
                Initialize();
            }
        }

        protected override bool IsSave
        {
            get { return true; }
        }

        protected override SaveRecallKind FileKind
        {
            // The file kind is derived from the picked data type, so it changes with the selection
            // instead of being a plain save kind.
            get { return SaveRecallUtils.ToSaveRecallKind(SelectedDataType); }
        }

        /// <summary>The trace selection of the page.</summary>
        protected ISaveRecallSelectionViewDataManager<TraceWAll> TraceViewDataManager { get; private set; }

        public override void Initialize()
        {
            TraceViewDataManager = CreateTraceViewDataManager(ValueNames.TraceSaveShadow, SoftpanelResources.Methods.SaveFromTrace);
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.MeasurementData;
            TraceViewDataManager.Initialize();
            InitializeSaveRecallPanel("SaveMeasDataSaveRecallPanel", "SaveMeasDataSaveToFile", SoftpanelResources.Methods.SaveAs_Slider);
        }

        /// <summary>
        /// The default selection gets this page's view data, data and AddValue, so its values are
        /// registered on this page; subclasses may supply another.
        /// </summary>
        protected virtual ISaveRecallSelectionViewDataManager<TraceWAll> CreateTraceViewDataManager(string traceValueName, Func<string> traceLabelFunc)
        {
            return new SaveTraceViewDataManager(ViewData, Data, AddValue, traceValueName, traceLabelFunc);
        }

        /// <summary>Offers the selected trace.</summary>
        protected override void InitializeDataTypeDefinition()
        {
            AddDataTypeEntry(new SaveTraceDataTypeEntry(TraceViewDataManager));
            // Trace is the only entry listed here, so base.Initialize picks it. A subclass that
            // lists more entries keeps Trace as the initial pick unless it changes this.
            DefaultDataType = MeasurementDataType.Trace;
        }

        public override void Opening()
        {
            base.Opening();
            // Runs after the base opening work, so the trace selection is refreshed every time the
            // page is reentered.
            TraceViewDataManager.RefreshOnReentry();
        }
    }
}
