/*
 * Builds the panel that recalls a limit mask file for the current measurement. The default browse
 * folder depends on the measurement name and on the demodulation link type. RecallFile splits the
 * chosen path and hands its folder and file name to the save/recall service as a preset mask file.
 * The only data type offered is Mask, which is also the default.
 */
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Serialize;
using Keysight.XFramework.Presentation;
using System;
using System.IO;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    sealed class LteRecallMaskViewModel : SaveRecall.SaveRecallMaskBaseViewModel<DataContainerType>
    {
        /// <summary>
        /// The class is sealed, so Initialize is called directly in the constructor, and the
        /// save/recall panel is set up right after it.
        /// </summary>
        public LteRecallMaskViewModel(IViewDataEx viewData, ViewModelBase parent, string locatorName)
            : base(viewData, parent, parent.ViewLocator.CreateChild(locatorName), ((Screen)parent).ServiceContext)
        {
            Initialize();
            InitializeSaveRecallPanel("Recall From", "MasksFileActionSetting", () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.RecallFrom());
        }

        protected override bool IsSave
        {
            get
            {
                return false;
            }
        }

        protected override Func<string> DataTypeSettingLabelFunc
        {
            get
            {
                return () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MaskType();
            }
        }

        protected override string DefaultPrefix
        {
            get { return "ACP_"; }
        }

        protected override string DefaultExtension
        {
            get { return ".mask"; }
        }

        protected override string GetDefaultDirectory(Agilent.SA.InstInterfaces.IApplicationInfo appInfo)
        {
            string subDir = string.Empty;
            // The link type comes from the DemodLTELinkType entry in this view model's data and is
            // read only for the ACP, SEM and SPUR cases.
            Keysight.SA.Data.IEnumParameter enumParam = this.Data.SafeGet<Keysight.SA.Data.IEnumParameter>("DemodLTELinkType");

            // For ACP, SEM and SPUR, the folder name ends in _MS when the link type is Uplink and
            // in _BS for any other link type; for example, SEM with Uplink gives masks\SEM_MS. For
            // any other measurement subDir stays empty, and Path.Combine skips an empty part, so
            // the path ends at the masks folder.
            switch (this.Measurement.MeasurementInfo.Name)
            {
                case "ACP":
                    subDir = (Agilent.SA.Types.LteLinkType)enumParam.Value != Agilent.SA.Types.LteLinkType.Uplink ? "ACP_BS" : "ACP_MS";
                    break;
                case "SEM":
                    subDir = (Agilent.SA.Types.LteLinkType)enumParam.Value != Agilent.SA.Types.LteLinkType.Uplink ? "SEM_BS" : "SEM_MS";
                    break;
                case "SPUR":
                    subDir = (Agilent.SA.Types.LteLinkType)enumParam.Value != Agilent.SA.Types.LteLinkType.Uplink ? "SPUR_BS" : "SPUR_MS";
                    break;
                default:
                    break;
            }             

            return Path.Combine(Agilent.SA.Utils.SaveRecallHelper.GetDataDefaultDirectory(appInfo.ScpiName), "masks", subDir);
        }

        protected override void InitializeDataTypeDefinition()
        {
            AddDataTypeEntry(new LteMaskEntry());
            // Mask is the only entry and also the default type.
            DefaultDataType = DataContainerType.Mask;
        }

        protected override void RecallFile(string fullFileName)
        {
            // The panel is closed before the entry check, so a disabled entry or an exception
            // still leaves it closed.
            this.Close();
            try
            {
                var selectedEntry = SelectedEntry;
                if (!selectedEntry.IsEnabled)
                {
                    var messageService = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<Agilent.SA.InstInterfaces.IMessageService>();
                    messageService.PostErrorMsg(Keysight.Ccl.Api.ScpiStatusNumber.MassStorageError, selectedEntry.DisabledMessage);
                    return;
                }
                // The service receives the folder and the bare file name separately. For example,
                // ...\masks\ACP_BS\x.mask becomes the ...\masks\ACP_BS folder and x.mask.
                string directory = Path.GetDirectoryName(fullFileName);

                _saveRecallServiceWpf.RecallPresetMaskFile(directory, Path.GetFileName(fullFileName));
            }
            catch (Exception ex)
            {
                // Failures are logged with the file name and not rethrown.
                Agilent.SA.SystemInternal.MessageLogger.Instance.PublishException("Error recalling " + fullFileName, ex, System.Diagnostics.EventLogEntryType.Error);

            }
        }

        private class LteMaskEntry : Xsa.Presentation.SaveRecall.SaveRecallDataTypeEntry<DataContainerType>
        {
            public LteMaskEntry() 
                : base(DataContainerType.Mask, DataContainerType.Mask, 0) 
            {
                this.LabelFunc =  () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Masks();
            }
        }

    }
}
