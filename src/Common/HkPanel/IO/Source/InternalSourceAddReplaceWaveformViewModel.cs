/*
 * Dialog page that lists the internal source's ARB files with a license status column. On OK it
 * does one of two things, chosen by comparing its Name with two resource strings: it adds the
 * selected file to a license slot, or it replaces the waveform in the current multipack license
 * slot. Table rows, cell text and the OK handler all index the controller's ArbFileList values in
 * enumeration order, so row i means the i-th value everywhere. OK and Cancel both end by returning
 * to the parent page.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.InternalSource;
using Keysight.Ccl.Api;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
    [View(typeof(InternalSourceAddReplaceWaveformView))]
    internal class InternalSourceAddReplaceWaveformViewModel : DialogPageViewModelEx
    {
        private InternalSourceCtrl _internalSourceCtrl;
        private LocalDataTable _arbWaveformFileListTable;

        public InternalSourceAddReplaceWaveformViewModel(string name,
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            :base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs from this constructor only for this exact type, so it is not run
            // here for a subclass.
            if (GetType() == typeof(InternalSourceAddReplaceWaveformViewModel))
            {
                Initialize();
            }

            // The name is set after Initialize; it is only read when OK is pressed, where it
            // selects add or replace mode.
            Name.Value = name;
        }

        /// <summary>
        /// Hides rather than overrides the base Initialize and calls it first. It then resolves the
        /// internal source controller and registers the table, help text and OK and Cancel actions
        /// in Values under the keys the properties below read.
        /// </summary>
        protected void Initialize() 
        {
            base.Initialize();
            // The table delegates read ArbFileList through this field lazily, so they see the list
            // as it stands whenever the view asks for rows.
            _internalSourceCtrl = InstrumentServiceProvider.GetService<IInternalSourceCtrl>() as InternalSourceCtrl;
            _arbWaveformFileListTable = CreateDataTable("ArbWaveformFileList");

            var helpText = new LocalStringValue("HelpText");
            helpText.Value = SoftpanelResources.SourceInsertWaveformHelp;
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

        private LocalDataTable CreateDataTable(string tableName)
        {
            var table = new LocalDataTable(tableName)
            {
                RowCountFunction = () => _internalSourceCtrl.ArbFileList.Count
            };
            AddValue(table);

            table.AddColumn(new TableResultColumn(SourceArbWaveformListColumnKeys.Waveform)
            {
                GetFunction = i => _internalSourceCtrl.ArbFileList.Values.ToArray()[i].FileName,
                LabelFunction = () => SourceArbWaveformListColumnKeys.Waveform,
                CellVisibilityFunction = i => VisibilityType.Visible
            });

            table.AddColumn(new TableResultColumn(SourceArbWaveformListColumnKeys.Status)
            {
                GetFunction = i =>
                {
                    // InLicenseSlot and any unlisted state show an empty cell, while NotLicensed
                    // and NotRequired share one text.
                    switch (_internalSourceCtrl.ArbFileList.Values.ToArray()[i].LicenseState)
                    {
                        case ArbWaveformLicenseState.NotLicensed:
                        case ArbWaveformLicenseState.NotRequired:
                            return SoftpanelResources.SourceMultiPackLicenseNotRequired;
                        
                        case ArbWaveformLicenseState.InLicenseSlot:
                            return string.Empty;

                        case ArbWaveformLicenseState.Licensed:
                            return SoftpanelResources.SourceMultiPackLicensed;

                        default:
                            return string.Empty;
                    }
                },
                LabelFunction = () => SourceArbWaveformListColumnKeys.Status
            });

            return table;
        }

        private void OnOkButtonPressed()
        {
            if (SoftpanelResources.SourceArbAddWaveform == Name.Value)
            {
                // SelectedRowIndex is negative when nothing is selected; then a GUI-only warning
                // is posted instead of adding, and the page still closes.
                if (_arbWaveformFileListTable.SelectedRowIndex >= 0)
                {
                    _internalSourceCtrl.AddWaveformToLicenseSlot(_internalSourceCtrl.ArbFileList.Values.ToArray()[_arbWaveformFileListTable.SelectedRowIndex].FileName);
                }
                else
                {
                    var msgService = InstrumentServiceProvider.GetService<IMessageService>();
                    msgService.PostWarningMsgGuiOnly(ScpiStatusNumber.MissingParameter, "No waveform added, load the waveform to ARB memory first");
                }
            }
            else if (SoftpanelResources.SourceArbReplaceSelectedWaveform == Name.Value && _arbWaveformFileListTable.SelectedRowIndex >= 0)
            {
                // Replace runs only with a row selected; with no selection, or any other Name, OK
                // just returns to the parent page.
                var fileName = _internalSourceCtrl.ArbFileList.Values.ToArray()[_arbWaveformFileListTable.SelectedRowIndex].FileName;
                // The slot to replace comes from the controller's CurrentMultiPackLicenseSlot
                // parameter, not from this dialog, and the selected file goes into that slot.
                var currentMultipackLicenseSlot = ((IParameter<int>)_internalSourceCtrl.DataDictionary.SafeGet<IIntParameter>("CurrentMultiPackLicenseSlot")).Value;
                _internalSourceCtrl.DoReplaceWaveformInLicenseSlot(currentMultipackLicenseSlot, fileName);
            }

            // Reached on every path, so OK always closes the dialog.
            SwitchPage(Parent);
        }
        
        [DebuggerNonUserCode]
        public LocalStringValue HelpText
        {
            // Each property looks up the value stored under the same key used when it was added in
            // Initialize.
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
