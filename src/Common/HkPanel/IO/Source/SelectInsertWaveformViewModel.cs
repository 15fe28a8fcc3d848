/*
 * Dialog page that lists ARB waveform files for the internal source and works in one of two modes,
 * chosen by its title. In select mode, OK makes the chosen file the current ARB waveform, and
 * Delete and Delete All remove files from ARB memory. In insert mode, OK inserts the chosen file
 * as a segment and the delete actions are not created. The rows come from _arbFileNameList, which
 * is filtered from the controller's ARB file list at Initialize. It is rebuilt together with the
 * files still to load on each activation, and rebuilt from ARB memory whenever the controller
 * raises its listing event.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Permissions;
using System.Windows;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.InternalSource;
using Keysight.Ccl.Api;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Microsoft.Win32;
using Agilent.SA.Vsa;
using System.Windows.Threading;

namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
    [View(typeof(SelectWaveformView))]
    internal class SelectInsertWaveformViewModel : DialogPageViewModelEx
    {
        private InternalSourceCtrl _internalSourceCtrl;
        private LocalDataTable _arbWaveformFileListTableData;
        /// <summary>
        /// Delete and OK act on a row index into this list, so table and handlers must read the
        /// same list; it is replaced wholesale, never edited in place.
        /// </summary>
        private List<string> _arbFileNameList = new List<string>();

        public SelectInsertWaveformViewModel(string title,
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The title is set first, as Initialize reads it to leave out the delete actions in
            // insert mode.
            Name.Value = title;

            if (GetType() == typeof(SelectInsertWaveformViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            _internalSourceCtrl = InstrumentServiceProvider.GetService<IInternalSourceCtrl>() as InternalSourceCtrl;

            // Subscribes to a static controller event; the handler pushes the table refresh
            // through the dispatcher.
            InternalSourceCtrlEvents.UpdateArbMemoryFileListing += UpdateArbMemoryFileList;

            // With no controller the null-conditional yields null and the list starts empty, since
            // GetSupportedArbFileList returns an empty list for null.
            _arbFileNameList = GetSupportedArbFileList(_internalSourceCtrl?.ArbFileList);
            _arbWaveformFileListTableData = CreateDataTable("ArbWaveformFileList");
            AddValue(_arbWaveformFileListTableData);

            if (Name.Value != SoftpanelResources.SourceArbInsertWaveform)
            {
                var deleteAction = new ActionValue(InternalSourceDialogKeys.Delete, null)
                {
                    LabelFunc = SoftpanelResources.Methods.SourceArbDeleteFromArbMemory,
                    Action = () =>
                    {
                        // A negative index means no row is selected, so the action does nothing.
                        if (_arbWaveformFileListTableData.SelectedRowIndex < 0)
                        {
                            return;
                        }
                        // The controller receives the file name, taken from the same list the
                        // table displays, not the row index.
                        _internalSourceCtrl.NewArbFileDelete(null, _arbFileNameList[_arbWaveformFileListTableData.SelectedRowIndex]);
                    }
                };
                AddValue(deleteAction);

                var deleteAllAction = new ActionValue(InternalSourceDialogKeys.DeleteAll, null)
                {
                    LabelFunc = SoftpanelResources.Methods.SourceArbDeleteAllFromArbMemory,
                    Action = delegate { _internalSourceCtrl.NewArbFileDeleteAll(null); }
                };
                AddValue(deleteAllAction);
            }

            var helpText = new LocalStringValue("HelpText");
            helpText.Value = SoftpanelResources.SourceSelectWaveformHelp;
            AddValue(helpText);

            var ok = new ActionValue(InternalSourceDialogKeys.Ok, null)
            {
                LabelFunc = SoftpanelResources.Methods.OK,
                Action = OnOkButtonPressed
            };
            AddValue(ok);

            var cancel = new ActionValue(InternalSourceDialogKeys.Cancel, null)
            {
                LabelFunc = SoftpanelResources.Methods.Cancel,
                Action = () => { SwitchPage(Parent); }
            };
            AddValue(cancel);
        }

        protected override void Activated(object view)
        {
            // Files from GetArbFileToLoadList are appended without the extension filter. For
            // example, two supported memory files plus one file to load give three rows: indices 0
            // and 1 from memory and 2 from the load list.
            _arbFileNameList = GetSupportedArbFileList(_internalSourceCtrl.ArbFileList)
                    .Concat(_internalSourceCtrl.GetArbFileToLoadList())
                    .ToList();

            base.Activated(view);
        }

        /// <summary>
        /// Keeps each file whose lowercase name does not end in .txt and either ends in .wfm,
        /// .waveform, .bin or .seq or has no extension; the result keeps the original casing. For
        /// example 'A.WFM' and 'pulse' pass, while 'notes.txt' and 'data.csv' are dropped. A null
        /// dictionary gives an empty list.
        /// </summary>
        protected List<string> GetSupportedArbFileList(Dictionary<string, ArbFileInformation> rawFileList)
        {
            var fileList = new List<string>();
            if (rawFileList != null)
            {
                foreach (var file in rawFileList)
                {
                    var fileNameInLowerCase = file.Value.FileName.ToLowerInvariant();
                    if (!fileNameInLowerCase.EndsWith(".txt"))
                    {
                        if (fileNameInLowerCase.EndsWith(".wfm")
                            || fileNameInLowerCase.EndsWith(".waveform")
                            || fileNameInLowerCase.EndsWith(".bin")
                            || !Path.HasExtension(fileNameInLowerCase)
                            || fileNameInLowerCase.EndsWith(".seq"))
                        {
                            fileList.Add(file.Value.FileName);
                        }
                    }
                }
            }

            return fileList;
        }

        protected LocalDataTable CreateDataTable(string tableName)
        {
            var table = new LocalDataTable(tableName)
            {
                RowCountFunction = () => _arbFileNameList.Count,
                UpdateResultSource = () => { }
            };

            table.AddColumn(new TableResultColumn(SourceArbWaveformListColumnKeys.Waveform)
            {
                GetFunction = i => _arbFileNameList[i],
                LabelFunction = () => SourceArbWaveformListColumnKeys.Waveform,
                CellVisibilityFunction = i => VisibilityType.Visible
            });

            table.AddColumn(new TableResultColumn(SourceArbWaveformListColumnKeys.Type)
            {
                GetFunction = i => {
                    // Type uses the same extension rules as the filter. Segment types and
                    // extensionless names show Segment and .seq shows Sequence. Anything else,
                    // such as a to-load file with another extension, shows an empty cell.
                    var fileNameInLowerCase = _arbFileNameList[i].ToLowerInvariant();
                    if (fileNameInLowerCase.EndsWith(".wfm")
                        || fileNameInLowerCase.EndsWith(".waveform")
                        || fileNameInLowerCase.EndsWith(".bin")
                        || !Path.HasExtension(fileNameInLowerCase))
                    {
                        return "Segment";
                    }
                    if (fileNameInLowerCase.EndsWith(".seq"))
                    {
                        return "Sequence";
                    }

                    return string.Empty;
                },
                LabelFunction = () => SourceArbWaveformListColumnKeys.Type
            });
            return table;
        }

        private void OnOkButtonPressed()
        {
            // Select mode acts only when the list is non-empty and a row is selected. The advisory
            // is posted only if NewArbFileSelWave reports success, and its text reads the waveform
            // name back from the data dictionary after that call.
            if (Name.Value == SoftpanelResources.SourceArbSelectWaveform && _arbFileNameList.Count > 0)
            {
                if (_arbWaveformFileListTableData.SelectedRowIndex >= 0
                    && _internalSourceCtrl.NewArbFileSelWave(null, _arbFileNameList[_arbWaveformFileListTableData.SelectedRowIndex]))
                {
                    var message = String.Format(SoftpanelResources.SourceWaveformSelectedMessage, _internalSourceCtrl.DataDictionary["ArbWaveform"]);
                    var msgService = InstrumentServiceProvider.GetService<IMessageService>();
                    msgService.PostAdvisoryMsg(message);
                }
            }
            else if (Name.Value == SoftpanelResources.SourceArbInsertWaveform && _arbWaveformFileListTableData.SelectedRowIndex >= 0)
            {
                // A sequence cannot be inserted into a sequence: the error is posted and the
                // method returns before SwitchPage, leaving the dialog open for another choice.
                if (_arbFileNameList[_arbWaveformFileListTableData.SelectedRowIndex].ToLowerInvariant().EndsWith(".seq"))
                {
                    var msgService = InstrumentServiceProvider.GetService<IMessageService>();
                    msgService.PostErrorMsg(ScpiStatusNumber.ParameterError, "Nested sequence file is not supported");
                    return;
                }
                // The same selected name is used for the insert call and for the advisory text.
                _internalSourceCtrl.InsertWfmSegment(_arbFileNameList[_arbWaveformFileListTableData.SelectedRowIndex]);
                var message = String.Format(SoftpanelResources.SourceArbInsertWaveformMessage, _arbFileNameList[_arbWaveformFileListTableData.SelectedRowIndex]);
                var msgService1 = InstrumentServiceProvider.GetService<IMessageService>();
                msgService1.PostAdvisoryMsg(message);
            }

            // Any other title, or no selection, falls through to here and just returns to the
            // parent page.
            SwitchPage(Parent);
        }

        /// <summary>
        /// Rebuilds the list from ARB memory only, without the to-load files added in Activated. It
        /// then refreshes the table data and metadata through Dispatcher.Invoke, which blocks until
        /// the refresh has run.
        /// </summary>
        private void UpdateArbMemoryFileList(object sender, EventArgs e)
        {
            _arbFileNameList = GetSupportedArbFileList(_internalSourceCtrl?.ArbFileList);
            Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Forms.MethodInvoker(() =>
            {
                _arbWaveformFileListTableData.Refresh();
                _arbWaveformFileListTableData.RefreshMetadata();
            }));
        }

        [DebuggerNonUserCode]
        public ActionValue Delete
        {
            get { return (ActionValue)Values[InternalSourceDialogKeys.Delete]; }
        }

        [DebuggerNonUserCode]
        public ActionValue DeleteAll
        {
            get { return (ActionValue)Values[InternalSourceDialogKeys.DeleteAll]; }
        }

        [DebuggerNonUserCode]
        public LocalStringValue HelpText
        {
            get { return (LocalStringValue)Values["HelpText"]; }
        }

        [DebuggerNonUserCode]
        public ActionValue Ok
        {
            get { return (ActionValue)Values[InternalSourceDialogKeys.Ok]; }
        }

        [DebuggerNonUserCode]
        public ActionValue Cancel
        {
            get { return (ActionValue)Values[InternalSourceDialogKeys.Cancel]; }
        }
    }
}
