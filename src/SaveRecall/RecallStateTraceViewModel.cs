/*
 * Recall page for trace files with state. It picks a target trace through its own trace selection
 * and imports the chosen .trace file into that trace. Initialize creates the selection before the
 * base setup and initializes it afterwards. Opening refreshes it whenever the page is shown again,
 * so the import reads the current pick. The default directory, the last file info and the import
 * all use the trace container type.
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
    /// <summary>The "Trace (+State)" page of the recall panel: recalls a trace file, with its state, into the selected trace.</summary>
    [View(typeof(SaveRecallSelectionPanelView))]
    public class RecallStateTraceViewModel : SaveRecallBaseViewModel
    {
        /// <summary>
        /// Created in Initialize. Opening and RecallFile both use it, so both need Initialize to
        /// have run first.
        /// </summary>
        private RecallTraceViewDataManager _traceViewDataManager;

        public RecallStateTraceViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(RecallStateTraceViewModel))
            {
                Initialize();
            }
        }

        protected override bool IsSave
        {
            get { return false; }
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
            _traceViewDataManager = CreateTraceViewDataManager(ValueNames.TraceRecallShadow, SoftpanelResources.Methods.Trace);
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.Trace;
            _traceViewDataManager.Initialize();
            InitializeSaveRecallPanel("RecallTraceSaveRecallPanel", "RecallTraceFromFile", SoftpanelResources.Methods.RecallFrom);
        }

        /// <summary>
        /// Virtual so that a derived page can supply another selection built on the same value name
        /// and label.
        /// </summary>
        protected virtual RecallTraceViewDataManager CreateTraceViewDataManager(string valueName, Func<string> labelFunc)
        {
            return new RecallTraceViewDataManager(ViewData, Data, AddValue, valueName, labelFunc);
        }

        public override void Opening()
        {
            base.Opening();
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

        protected override void RecallFile(string fullFileName)
        {
            // Closing first means the page is gone even when the import then fails.
            Close();
            try
            {
                // The index counts from 1, so picking the second trace in the list passes 2.
                _saveRecallServiceWpf.ImportDataFromFile(fullFileName, DataContainerType.Trace, _traceViewDataManager.GetSelectionIndex(false));
            }
            catch (Exception e)
            {
                // Import failures are logged as errors that name the file, rather than propagated.
                MessageLogger.Instance.PublishException("Error recalling " + fullFileName, e, EventLogEntryType.Error);
            }
        }
    }
}
