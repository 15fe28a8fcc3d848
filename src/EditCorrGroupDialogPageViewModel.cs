/*
 * Dialog page for editing a correction group. Initialize binds the view-data values, then adds a
 * file selector and three actions. Those actions open a file browser, remove a file, or switch to
 * the correction-trace page. The file browser recalls ".csv" files that start with "Ampcor_",
 * looked up in the default AmpCorGroup data directory, and hands the chosen path to RecallFile.
 * Two binding handlers forward table edits and focus changes to the CorrectionGroupViewData behind
 * the page.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [ViewAttribute(typeof(EditCorrGroupDialogPageView))]
    public partial class EditCorrGroupDialogPageViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// Set in CreateFileBrowser; OnSpecifyFileClick switches to it, so Initialize has to have
        /// run before the Specify File action is used.
        /// </summary>
        protected FileBrowserViewModel FileBrowser;

        /// <summary>
        /// Keys of the action values that AddParameters adds to Values.
        /// </summary>
        public const string CorrectionTraceKey = "CorrectionTraceKey";
        public const string SpecifyFileKey = "SpecifyFileKey";
        public const string RemoveFileKey = "RemoveFileKey";

        public EditCorrGroupDialogPageViewModel(IViewDataEx viewData, IViewModel parent, Locator viewlocator, ServiceContext serviceContext)
          : base(viewData, parent, viewlocator, serviceContext)
        {
            if (GetType() == typeof(EditCorrGroupDialogPageViewModel))
            {
                Initialize();
            }
        }

        protected override void Activated(object view)
        {
            base.Activated(view);
            IUndoRedoManager undoRedoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
            undoRedoManager.UndoRedoListsChanged += OnUndoRedoListsChanged;
        }

        protected override void Deactivated(object view)
        {
            base.Deactivated(view);
            IUndoRedoManager undoRedoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
            undoRedoManager.UndoRedoListsChanged -= OnUndoRedoListsChanged;
        }

        private void OnUndoRedoListsChanged(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                // Unregister events
                IUndoRedoManager undoRedoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                undoRedoManager.UndoRedoListsChanged -= OnUndoRedoListsChanged;
            }
            base.Dispose(isDisposing);
        }

        protected void Initialize()
        {
            base.Initialize();
            ValueUtils.AddValuesByName(this, ViewData);
            // The Specify File action reads FileBrowser only when clicked, so it works even though
            // the browser is created after the action.
            AddParameters();
            CreateFileBrowser();
            Name.GetFunction = () => SoftpanelResources.EditCorrectionGroup;
        }

        public LocalDataTable AmpCorGroupTable
        {
            get
            {
                return (LocalDataTable)Values["AmpCorGroupTable"];
            }
        }

        private void AddParameters()
        {
            // When the parameter is not found, SafeGet yields null here, so no selector is added;
            // the three actions below are added either way.
            IntParameter selectedFile = Data.SafeGet<IntParameter>("AmpCorGroupSelectedFile");

            if (selectedFile != null)
            {
                Dictionary<object, LabelProvider> labels = new Dictionary<object, LabelProvider>();
                // Keys are the boxed ints 1 to 8, so the selector offers eight files and each
                // label shows its own number.
                for (int i = 1; i <= 8; i++)
                {
                    // Each lambda captures its own copy j; capturing the shared loop variable i
                    // would make all eight labels show 9, its value after the loop.
                    int j = i;
                    labels.Add(i, new LabelProvider
                    {
                        LabelFunc = () => string.Format(SoftpanelResources.FileFormat, j)
                    });
                }

                EnumParamValue value = new EnumParamValue(selectedFile, labels)
                {
                    LabelFunc = SoftpanelResources.Methods.SelectFile
                };
                AddValue(value);
            }

            ViewValueCollection values = Values;
            values.Add(new ActionValue(SpecifyFileKey)
            {
                LabelFunc = SoftpanelResources.Methods.SpecifyFile,
                Action = () => OnSpecifyFileClick()
            });

            values.Add(new ActionValue(RemoveFileKey)
            {
                LabelFunc = SoftpanelResources.Methods.RemoveFile,
                Action = () => OnRemoveFileClick()
            });

            // Created once here and reused by every click of the Correction Trace action, so the
            // page keeps its state between visits.
            EditCorrGroupCompDialogViewModel corrGroupCompDialogViewModel = new EditCorrGroupCompDialogViewModel(ViewData, this, ViewLocator.CreateChild("EditCorrectionGroupCompDialog"), ServiceContext);

            values.Add(new ActionValue(CorrectionTraceKey)
            {
                LabelFunc = SoftpanelResources.Methods.CorrectionTrace,
                Action = () => { SwitchPage(corrGroupCompDialogViewModel); }
            });

            AddChild(corrGroupCompDialogViewModel);
        }

        private void CreateFileBrowser()
        {
            FileBrowser = AddChild<FileBrowserViewModel>("EditCorrectionGroupFile1Dialog", false);
            FileBrowserShortcutCollection systemAndUserPaths = new FileBrowserShortcutCollection();
            ISaveRecallService saveRecallService = InstrumentServiceProvider.GetService<ISaveRecallService>();
            // The same shortcut collection serves as both the system and the user paths, so both
            // lists show just this default directory.
            string defaultAmpcorDir = saveRecallService.GetDataDefaultDirectory(Agilent.SA.Serialize.DataContainerType.AmpCorGroup);
            systemAndUserPaths.Add(FileBrowserShortcut.CreateSystemShortcut(defaultAmpcorDir));

            FileBrowserConfiguration config = new FileBrowserConfiguration
            {

                FileFilterExtension = ".csv",
                FileFilterDescription = "Ampcor files (*.csv)",
                Prefix = "Ampcor_",
                NoFileFoundMessage = GetNoFilesFoundMessage(),
                ScanningDrivesMessage = SoftpanelResources.ScanningForUsbDrives,
                SystemShortcutsTitle = SoftpanelResources.Select,
                SystemPaths = systemAndUserPaths,
                UserPaths = systemAndUserPaths,
                Mode = FileBrowserConfiguration.SaveRecallMode.Recall,
                CommitAction = path => RecallFile(path)
            };

            FileBrowser.Configuration = config;
            // Opening is called only after Configuration is assigned, so the browser opens with
            // the filter, prefix and recall commit action already set.
            FileBrowser.Opening();
        }

        private string GetNoFilesFoundMessage()
        {
            return string.Format(SoftpanelResources.NoFilesFoundFormat, SoftpanelResources.Correction);
        }

        private void OnSpecifyFileClick()
        {
            SwitchPage(FileBrowser);
        }

        /// <summary>
        /// Runs after a value is entered in the table control and passes the change on to the view
        /// data.
        /// </summary>
        [Binding]
        public void TableControl_ValueEntered(object sender, EventArgs e)
        {
            ((CorrectionGroupViewData)ViewData).SetFocusAndNotifyAmpCorGroup();
        }

        /// <summary>
        /// Focus moving to the go-to-row box cancels any half-entered new row in the group table.
        /// </summary>
        [Binding]
        public void AmpCorGroupGoToRowXNumeric_GotKeyboardFocus(object sender, EventArgs e)
        {
            ((CorrectionGroupViewData)ViewData).CancelAmpCorGroupNewTableRow();
        }
    }
}
