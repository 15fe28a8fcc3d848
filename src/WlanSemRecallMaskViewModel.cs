/*
 * Recall-only panel for WLAN SEM mask files, offering a single mask data type and defaulting to a
 * masks folder under the base directory. Choosing a file closes the panel, then either posts an
 * error when the selected entry is disabled or passes the file's folder and name to the
 * save/recall service. Failures during recall are logged, not thrown.
 */
using System;
using System.IO;
using System.Diagnostics;
using Keysight.Ccl.Api;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Agilent.SA.SystemInternal;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    internal sealed class WlanSemRecallMaskViewModel : SaveRecallMaskBaseViewModel<DataContainerType>
    {
        private const ScpiStatusNumber CannotAccessStatus = (ScpiStatusNumber)(-250);

        public WlanSemRecallMaskViewModel(IViewDataEx viewData, ViewModelBase parent, string locatorName)
            : base(viewData, parent, parent.ViewLocator.CreateChild(locatorName), parent.ServiceContext)
        {
            Initialize();
            InitializeSaveRecallPanel("Recall From", "MasksFileActionSetting", SoftpanelResources.Methods.RecallFrom);
        }

        protected override bool IsSave
        {
            get { return false; }
        }

        protected override Func<string> DataTypeSettingLabelFunc
        {
            get { return SoftpanelResources.Methods.MaskType; }
        }

        protected override string GetDefaultDirectory(IApplicationInfo appInfo)
        {
            return Path.Combine(base.GetDefaultDirectory(appInfo), "masks");
        }

        protected override void InitializeDataTypeDefinition()
        {
            AddDataTypeEntry(new WlanMaskEntry());
            DefaultDataType = DataContainerType.MASK;
        }

        protected override void RecallFile(string fullFileName)
        {
            // Closing happens before any check, so the panel is dismissed even when the recall is
            // refused or fails.
            Close();
            try
            {
                var entry = SelectedEntry;
                // A disabled entry reports its DisabledMessage with CannotAccessStatus and stops
                // without touching the file.
                if (!entry.IsEnabled)
                {
                    IMessageService messageService = InstrumentServiceProvider.GetService<IMessageService>();
                    messageService.PostErrorMsg(CannotAccessStatus, entry.DisabledMessage);
                    return;
                }
                // The service takes the folder and the file name separately: for a full name
                // ending in masks\mask1, the folder is everything before the last separator and
                // the name is mask1.
                var directory = Path.GetDirectoryName(fullFileName);
                _saveRecallServiceWpf.RecallPresetMaskFile(directory, Path.GetFileName(fullFileName));
            }
            catch (Exception ex)
            {
                // Exceptions from the entry lookup or from the service end here as an error log
                // entry, so the caller sees no failure.
                MessageLogger.Instance.PublishException("Error recalling " + fullFileName, ex, EventLogEntryType.Error);
            }
        }

        private class WlanMaskEntry : SaveRecallDataTypeEntry<DataContainerType>
        {
            public WlanMaskEntry()
                : base(DataContainerType.MASK, DataContainerType.MASK)
            {
                LabelFunc = SoftpanelResources.Methods.Masks;
            }
        }
    }
}
