/*
 * Recall-only panel that imports demodulation info from a file into a chosen component carrier.
 * Initialize reads two enum parameters: the carrier number and the data type. It adds both as
 * labelled values and then builds the save/recall panel. GetDataType maps the selected data type
 * to a DataContainerType, and the default directory, file-browser data info and import all use it.
 * Changing the data type rebuilds the save/recall definition so those lookups follow the new
 * choice.
 */
using Agilent.SA.Vsa;
using Keysight.SA.Data;
namespace Xsa.Presentation.CustomOfdm
{
    using System;
    using System.Linq;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Serialize;
    using Agilent.SA.SystemInternal;
    using Agilent.SA.Types;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Model.Common;
    using Keysight.XFramework.Presentation;
    using System.Diagnostics;
    using Xsa.Presentation.SaveRecall;

    [ViewAttribute(typeof(CustomOfdmSaveRecallDemodInfoView))]
    public class CustomOfdmRecallDemodInfoViewModel : SaveRecallBaseViewModel
    {
        #region Constructors

        // Constructors
        public CustomOfdmRecallDemodInfoViewModel(IViewDataEx viewData,
            IViewModel parent, Locator viewLocator,
            ServiceContext serviceContext)
            :
                base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass can finish its own setup
            // first and then call Initialize itself.
            if (GetType() == typeof(CustomOfdmRecallDemodInfoViewModel))
            {
                Initialize();
            }
        }
        #endregion

        #region Protected methods

        protected void Initialize()
        {
            // The base setup must run first, because the lookups below read Data.
            base.Initialize();

            _importCc = Data.SafeGet<IEnumParameter>("ImportComponentCarrier");
            _demodInfoDataType = Data.SafeGet<IEnumParameter>("RecallDemodInfoDataType");

            // Setup saveRecallPanelInfo with labels/values
            EnumParamValue paramValue = new EnumParamValue(_importCc);
            paramValue.LabelFunc = SoftpanelResources.Methods.ComponentCarrier;
            AddValue(paramValue);
            paramValue = new EnumParamValue(_demodInfoDataType, null, "DataType");
            paramValue.LabelFunc = SoftpanelResources.Methods.DataType;
            paramValue.OnChange = OnDataTypeChanged;
            AddValue(paramValue);

            // Called only after both values are added, so the panel is built with the carrier and
            // data-type entries in place.
            base.InitializeSaveRecallPanel("RecallDemodInfoSaveRecallPanel", "SaveRecallAction",
                                            SoftpanelResources.Methods.RecallFrom);
        }
        #endregion

        #region Abstract Override Methods

        protected override bool IsSave
        {
            get { return false; }
        }
        protected override SaveRecallKind FileKind
        {
            get { return SaveRecallKind.DemodInfo; }
        }

        protected override string DefaultExtension
        {
            get { return ".setx"; }
        }

        /// <summary>
        /// Update default path, extension, and user info from the recall
        /// file
        /// </summary>
        protected override void UpdateWithLastInfo(FileBrowserConfiguration fileBrowserConfiguration)
        {
            // A null configuration is ignored, leaving the browser settings unchanged.
            if (fileBrowserConfiguration == null)
            {
                return;
            }

            // recall the user info
            _saveRecallServiceWpf.GetDataInfo(fileBrowserConfiguration, GetDataType());

            // The filter keeps only files whose extension appears in ValidExtentions; the
            // comparison is case-sensitive as written.
            fileBrowserConfiguration.FileFilter = fileinfo => ValidExtentions.Contains(fileinfo.Extension);
        }

        protected override void RecallFile(string path)
        {
            // The panel is closed before the import starts, so an import failure is reported only
            // through the message log.
            this.Close();
            try
            {
                // The carrier enum value is cast to int and passed as the target carrier index.
                _saveRecallServiceWpf.ImportDataFromFile(path, GetDataType(), (int)_importCc.Value);
            }
            catch (Exception e)
            {
                MessageLogger.Instance.PublishException("Error recalling " + path, e, EventLogEntryType.Error);
                return;
            }
        }

        protected override string GetDefaultDirectory(IApplicationInfo appInfo)
        {
            return _saveRecallService.GetDataDefaultDirectory(GetDataType(), appInfo);
        }

        /// <summary>
        /// Nothing is written here, since IsSave reports this view as a recall.
        /// </summary>
        protected override void SaveFile(string path)
        {
        }
        #endregion

        #region Private Helper

        /// <summary>
        /// VoltageAll and SymbolTable both read IQ capture data files, and any unlisted value falls
        /// back to DemodInfoFile.
        /// </summary>
        DataContainerType GetDataType()
        {
            switch ((SaveRecallDemodInfoDataType)_demodInfoDataType.Value)
            {
                case SaveRecallDemodInfoDataType.DemodAll:
                    return DataContainerType.DemodInfoFile;
                case SaveRecallDemodInfoDataType.VoltageAll:
                    return DataContainerType.IQCaptureDataFile;
                case SaveRecallDemodInfoDataType.SymbolTable:
                    return DataContainerType.IQCaptureDataFile;
                case SaveRecallDemodInfoDataType.AbbreviatedEvm:
                    return DataContainerType.AbbreviatedEvmFile;
                default:
                    return DataContainerType.DemodInfoFile;
            }
        }

        void OnDataTypeChanged()
        {
            // Rebuilding the definition lets the directory and data info follow the new data type
            // that GetDataType reads.
            CreateSaveRecallDefinition();
        }
        #endregion

        #region Data members

        private IEnumParameter _importCc;
        private IEnumParameter _demodInfoDataType;

        /// <summary>
        /// The filter in UpdateWithLastInfo uses these extensions, which include .csv beside
        /// DefaultExtension.
        /// </summary>
        private static readonly string[] ValidExtentions =
        {
            ".setx",
            ".csv"
        };

        #endregion
    }
}
