/*
 * Saves one selected trace, together with the state, as a ".trace" file of the trace data kind. A
 * trace selection manager, made by an overridable factory, adds the trace choice to the page and
 * reads it again from the engine each time the page opens. SaveFile exports the Trace container
 * with the selected trace's number counted from 1. The default folder and the file browser details
 * also use the Trace container.
 */
using System;
using System.Diagnostics;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Serialize;
using Agilent.SA.SystemInternal;
using Agilent.SA.Types;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SaveRecall
{
    /// <summary>The "Trace (+State)" page of the save panel: saves the selected trace with the state.</summary>
    [View(typeof(SaveRecallSelectionPanelView))]
    public class SaveStateTraceViewModel : SaveRecallBaseViewModel
    {
        /// <summary>
        /// Set in Initialize, which must run before Opening or SaveFile use it.
        /// </summary>
        private SaveTraceViewDataManager _traceViewDataManager;

        public SaveStateTraceViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(SaveStateTraceViewModel))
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
            get { return SaveRecallKind.kTraceData; }
        }

        protected override string DefaultExtension
        {
            get { return ".trace"; }
        }

        public override void Initialize()
        {
            // The manager is created before base.Initialize, but its own Initialize, which adds
            // the trace selection value to the page, runs only after the base page and its name
            // are set up.
            _traceViewDataManager = CreateTraceViewDataManager(ValueNames.TraceSaveShadow, SoftpanelResources.Methods.SaveFromTrace);
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.Trace;
            _traceViewDataManager.Initialize();
            InitializeSaveRecallPanel("SaveTraceSaveRecallPanel", "SaveTraceSaveToFile", SoftpanelResources.Methods.SaveAs_Slider);
        }

        /// <summary>
        /// Subclasses override this to supply another trace selection; it is called from
        /// Initialize, before base.Initialize runs.
        /// </summary>
        protected virtual SaveTraceViewDataManager CreateTraceViewDataManager(string valueName, Func<string> labelFunc)
        {
            return new SaveTraceViewDataManager(ViewData, Data, AddValue, valueName, labelFunc);
        }

        public override void Opening()
        {
            base.Opening();
            // The engine's selected trace is taken only when it lies between 1 and NumberOfEntries
            // (6 unless set otherwise); any other value keeps the previous selection.
            _traceViewDataManager.RefreshOnReentry();
        }

        protected override string GetDefaultDirectory(Agilent.SA.InstInterfaces.IApplicationInfo appInfo)
        {
            return _saveRecallService.GetDataDefaultDirectory(DataContainerType.Trace, appInfo);
        }

        protected override void UpdateWithLastInfo(FileBrowserConfiguration fileBrowserConfiguration)
        {
            if (fileBrowserConfiguration == null)
            {
                return;
            }
            _saveRecallServiceWpf.GetDataInfo(fileBrowserConfiguration, DataContainerType.Trace);
        }

        protected override void SaveFile(string fullFileName)
        {
            try
            {
                // GetSelectionIndex(false) gives the number counted from 1, so with trace 3
                // selected the export receives 3. The name is passed by ref, so the error message
                // shows any name the export set.
                _saveRecallServiceWpf.ExportDataToFile(ref fullFileName, DataContainerType.Trace, _traceViewDataManager.GetSelectionIndex(false));
            }
            catch (Exception e)
            {
                MessageLogger.Instance.PublishException("Error saving " + fullFileName, e, EventLogEntryType.Error);
            }
            // Close comes after the try/catch, so the page closes after a successful save and
            // after a logged failure.
            Close();
        }
    }
}
