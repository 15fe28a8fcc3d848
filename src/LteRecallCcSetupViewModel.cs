/*
 * Builds the panel that recalls a component carrier setup file into the measurement for one chosen
 * carrier. Initialize sets up the file panel, adds the ImportComponentCarrier selector and fetches
 * two parameter-set serializers, one for the Block256 container type and one for Block512.
 * RecallFile closes the panel, checks the selected entry and reads the carrier count and selected
 * carrier from the measurement's data dictionary. It then passes the file to the Block256
 * serializer, and the Block512 serializer reads the same file only if that first recall reports
 * success. The browser starts in an evmsetup subfolder of the data directory and lists four setup
 * extensions.
 */
using Agilent.SA.Serialize;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.IO;
using System.Linq;
using ResourceCatalog = Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(LteRecallCcSetupView))]
    class LteRecallCcSetupViewModel : SaveRecall.SaveRecallBaseDataViewModel<Agilent.SA.Serialize.DataContainerType>
    {
        protected const string FileActionSettingName = "SetupFileActionSetting";

        private Agilent.SA.Measurements.LteAdvCommon.ILteAdvParameterSetSerializer _evmSerializer;
        private Agilent.SA.Measurements.LteAdvCommon.ILteAdvParameterSetSerializer _cevmSerializer;
        private bool _isCevm;

        public LteRecallCcSetupViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, bool isCevm = false)
            : base(model, parent, viewLocator, serviceContext)
        {
            _isCevm = isCevm;
            // Initialize runs here only for this exact type, so a subclass has to call it once its
            // own constructor has finished.
            if (GetType() == typeof(LteRecallCcSetupViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
            InitializeSaveRecallPanel("RecallSetupSaveRecallPanel", FileActionSettingName,
                                       () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.RecallFrom());

            // This selector is bound to the same ImportComponentCarrier dictionary entry that
            // RecallFile reads to pick the carrier to import into.
            this.AddValue(new EnumParamValue(Measurement.DataDictionary, "ImportComponentCarrier") 
            {
                LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.ComponentCarrier(),
            });

            // Each as-cast leaves its field null when the returned serializer does not implement
            // ILteAdvParameterSetSerializer.
            _evmSerializer = _saveRecallServiceWpf.GetDataSerializer(Agilent.SA.Serialize.DataContainerType.Block256) as Agilent.SA.Measurements.LteAdvCommon.ILteAdvParameterSetSerializer;
            _cevmSerializer = _saveRecallServiceWpf.GetDataSerializer(Agilent.SA.Serialize.DataContainerType.Block512) as Agilent.SA.Measurements.LteAdvCommon.ILteAdvParameterSetSerializer;
        }

        protected override bool IsSave
        {
            get
            {
                return false;
            }
        }

        protected override Agilent.SA.Types.SaveRecallKind FileKind
        {
            get { return Agilent.SA.Types.SaveRecallKind.Save; }
        }

        protected override void UpdateWithLastInfo(Keysight.XFramework.Presentation.FileBrowserConfiguration fileBrowserConfiguration)
        {
            if (fileBrowserConfiguration == null)
                return;
            // A null configuration is ignored. Otherwise the service fills it for Block256, and
            // the file filter limits the list to the extensions in ValidExtentions.
            _saveRecallServiceWpf.GetDataInfo(fileBrowserConfiguration, Agilent.SA.Serialize.DataContainerType.Block256);

            fileBrowserConfiguration.FileFilter = FindValidFiles;
        }

        private static bool FindValidFiles(FileInfo fileInfo)
        {
            // The comparison is exact and includes the dot, so ".EVMS" does not match ".evms".
            return ValidExtentions.Contains(fileInfo.Extension);
        }

        protected override void InitializeDataTypeDefinition()
        {
            // Block256 is the only entry and also the default, and it is the same type used for
            // GetDataInfo.
            AddDataTypeEntry(new EvmCCSetupEntry());
            DefaultDataType = Agilent.SA.Serialize.DataContainerType.Block256;
        }

        protected override string GetDefaultDirectory(Agilent.SA.InstInterfaces.IApplicationInfo appInfo)
        {
            // Setup files are placed under an evmsetup folder inside the application's data
            // directory, which is looked up by its SCPI name.
            string path = Path.Combine(Agilent.SA.Utils.SaveRecallHelper.GetDataDefaultDirectory(appInfo.ScpiName), "evmsetup");

            return path;
        }

        protected override void RecallFile(string fullFileName)
        {
            // The panel closes before any check, so a disabled entry or an exception still leaves
            // it closed.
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
                // NumComponentCarriers is read as an integer parameter, and ImportComponentCarrier
                // is read as an LteAdvExtendedCarrier cast to int. Both values are passed
                // unchanged to each serializer.
                int numComponentCarriers = ((Keysight.SA.Data.IParameter<int>)Measurement.DataDictionary.SafeGet<Keysight.SA.Data.IIntParameter>("NumComponentCarriers")).Value;
                int carrier = (int)Measurement.DataDictionary.SafeGetValue<Agilent.SA.Measurements.LteAdvExtendedCarrier>("ImportComponentCarrier");

                // SetConfiguration is called on each serializer right before its recall. The
                // Block256 recall passes true as its last argument and the Block512 recall passes
                // false. The second recall runs only when the first returns true, so a failed
                // first recall leaves the Block512 setup untouched.
                _evmSerializer.SetConfiguration();
                bool isRecalled = _evmSerializer.RecallComponentCarriersSetupFile(numComponentCarriers, carrier, fullFileName, true);
                if (isRecalled)
                {
                    _cevmSerializer.SetConfiguration();
                    _cevmSerializer.RecallComponentCarriersSetupFile(numComponentCarriers, carrier, fullFileName, false);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the dictionary lookups or from either recall are logged with the
                // file name and not rethrown.
                Agilent.SA.SystemInternal.MessageLogger.Instance.PublishException("Error recalling " + fullFileName, ex, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        protected override Func<string> DataTypeSettingLabelFunc
        {
            get
            {
                return () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.ComponentCarrier();
            }
        }

        protected override string DefaultPrefix
        {
            get { return "TDD-BW"; }
        }

        protected override string DefaultExtension
        {
            get { return ".evms"; }
        }

        protected override string DataTypeSettingName
        {
            get { return "AvailableSetupTypes"; }
        }

        /// <summary>
        /// ".evms" is also the DefaultExtension; the other three extensions are accepted on recall
        /// as well.
        /// </summary>
        private static string[] ValidExtentions = new[] { ".evms", ".setx", ".set", ".scp" };

        private class EvmCCSetupEntry : Xsa.Presentation.SaveRecall.SaveRecallDataTypeEntry<Agilent.SA.Serialize.DataContainerType>
        {
            public EvmCCSetupEntry()
                : base(Agilent.SA.Serialize.DataContainerType.Block256, Agilent.SA.Serialize.DataContainerType.Block256, 0) 
            {
                this.LabelFunc =  () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.ComponentCarrier();
            }
        }
    }

}
