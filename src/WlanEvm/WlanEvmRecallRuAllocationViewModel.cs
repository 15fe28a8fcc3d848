/*
 * Recalls an RU allocation file from the recall pane. The pane registers one data type entry, and
 * it uses container type 256 for the default directory, the default type and the import. When a
 * file is chosen, the pane closes itself and checks that the selected entry is enabled. It then
 * imports the file and logs any failure instead of throwing.
 */
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Agilent.SA.SystemInternal;
using Agilent.SA.Types;
using Xsa.Presentation.SaveRecall;
using System;
using System.Diagnostics;
using Xsa.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// View Model for Recall RU Allocation Pane
    /// Extends SaveRecallMaskBaseViewModel
    /// </summary>
    internal sealed class WlanEvmRecallRuAllocationViewModel : SaveRecallMaskBaseViewModel<DataContainerType>
    {
        public WlanEvmRecallRuAllocationViewModel(IViewDataEx viewData,
            Keysight.XFramework.Presentation.ViewModelBase parent, string locatorName) : base(viewData, parent, parent.ViewLocator.CreateChild(locatorName), parent.ServiceContext)
        {
            Initialize();

            Name.GetFunction = SoftpanelResources.Methods.DemodInfo;
            // Uses the same action setting name as the save pane, but with the Recall From label.
            InitializeSaveRecallPanel("Recall From", "MasksFileActionSetting", SoftpanelResources.Methods.RecallFrom);
        }

        protected override bool IsSave { get { return false; } }
        protected override Func<string> DataTypeSettingLabelFunc { get { return SoftpanelResources.Methods.DataType; } }
        /// <summary>
        /// Only the recall pane overrides the file kind; the save pane keeps the base value.
        /// </summary>
        protected override SaveRecallKind FileKind { get { return (SaveRecallKind)4; } }
        protected override string DefaultExtension { get { return ".csv"; } }

        protected override string GetDefaultDirectory(IApplicationInfo appInfo)
        {
            // Container type 256 matches the entry and the import call, so browsing and importing
            // refer to one data type.
            return _saveRecallService.GetDataDefaultDirectory((DataContainerType)256, appInfo);
        }

        protected override void InitializeDataTypeDefinition()
        {
            AddDataTypeEntry(new WlanEvmRuAllocationEntry());
            DefaultDataType = (DataContainerType)256;
        }
        protected override void RecallFile(string fullFileName)
        {
            // The pane is closed before anything else, so it stays closed even when the entry is
            // disabled or the import fails.
            Close();

            try
            {
                var entry = SelectedEntry;

                // If disabled launch a message and do not attempt to recall the file
                if (!entry.IsEnabled)
                {
                    var messageService = InstrumentServiceProvider.GetService<IMessageService>();
                    // Posts the entry's own disabled message under a fixed status number, and then
                    // returns without importing.
                    messageService.PostErrorMsg((Keysight.Ccl.Api.ScpiStatusNumber)(-250), entry.DisabledMessage);
                    return;
                }

                _saveRecallServiceWpf.ImportDataFromFile(fullFileName, (DataContainerType)256, 0);
            }
            catch (Exception e)
            {
                // Any exception from the entry lookup or the import is logged with the file name
                // and then swallowed, so the caller never sees it.
                MessageLogger.Instance.PublishException("Error recalling " + fullFileName, e, EventLogEntryType.Error);
            }
        }
    }
}
