/*
 * Provides a save-only panel that exports demodulation info to a .csv file. Initialize binds two
 * enum parameters from Data, the component carrier and the data type, shows them as controls, and
 * sets up the save panel. GetDataType maps the selected data type to a DataContainerType. That
 * type drives the default directory, the file browser's data info and the export call. Changing
 * the data type rebuilds the save/recall definition, and recall does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Agilent.SA.SystemInternal;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Xsa.Presentation.SaveRecall;

namespace Xsa.Presentation.CustomOfdm
{
    [ViewAttribute(typeof(CustomOfdmSaveRecallDemodInfoView))]
    internal class CustomOfdmSaveDemodInfoViewModel : SaveRecallBaseViewModel
    {
        #region Private Members

        /// <summary>
        /// Both parameters stay null until Initialize fetches them, and SaveFile and GetDataType
        /// read them, so those methods need Initialize to have run.
        /// </summary>
        IEnumParameter _importCc = null;
        IEnumParameter _demodInfoDataType = null;
        /// <summary>
        /// UpdateWithLastInfo compares each file's Extension with these entries by exact string
        /// equality, so only the lowercase .csv form matches.
        /// </summary>
        private static readonly string[] ValidExtentions = new string[]
                             {".csv"};

        #endregion
        public CustomOfdmSaveDemodInfoViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a derived type must call it itself.
            if (GetType() == typeof(CustomOfdmSaveDemodInfoViewModel))
            {
                Initialize();
            }
        }

        #region ViewModelBase Members

        protected void Initialize()
        {
            base.Initialize();

            //Add Save panel
            _importCc = Data.SafeGet<IEnumParameter>("ImportComponentCarrier");
            _demodInfoDataType = Data.SafeGet<IEnumParameter>("SaveDemodInfoDataType");

            var demodInfoImportCc = new EnumParamValue(_importCc) { LabelFunc = SoftpanelResources.Methods.ComponentCarrier };
            AddValue(demodInfoImportCc);

            // The data-type choices are limited to these three values, in this order, even if the
            // enum defines others.
            var dataTypeList = new List<object>
            {
                SaveRecallDemodInfoDataType.VsaDemodVectorData,
                SaveRecallDemodInfoDataType.CustomData,
                SaveRecallDemodInfoDataType.Summary
            };
            // OnChange calls OnDataTypeChanged, which asks the base class to rebuild the
            // save/recall definition for the newly chosen type.
            var demodInfoDataType = new EnumParamValue(_demodInfoDataType, dataTypeList, "DataType")
                                        {
                                            LabelFunc = SoftpanelResources.Methods.DataType,
                                            OnChange = OnDataTypeChanged
                                        };
            AddValue(demodInfoDataType);
            InitializeSaveRecallPanel("SaveDemodInfoSaveRecallPanel", "SaveRecallAction",
                                      SoftpanelResources.Methods.SaveAs);
        }

        #endregion

        #region SaveRecallBaseViewModel Members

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
            get { return ".csv"; }
        }

        /// <summary>
        /// A null configuration is ignored. Otherwise the browser's data info is filled for the
        /// current data type, and its listing is limited to files whose extension is in
        /// ValidExtentions.
        /// </summary>
        protected override void UpdateWithLastInfo(FileBrowserConfiguration fileBrowserConfiguration)
        {
            if (fileBrowserConfiguration == null)
            {
                return;
            }

            _saveRecallServiceWpf.GetDataInfo(fileBrowserConfiguration, GetDataType());

            fileBrowserConfiguration.FileFilter =
                (fileinfo => ValidExtentions.Contains(fileinfo.Extension));
        }

        protected override string GetDefaultDirectory(IApplicationInfo appInfo)
        {
            return _saveRecallService.GetDataDefaultDirectory(GetDataType(), appInfo);
        }

        /// <summary>
        /// The path is passed by ref, so the export call may change it, and the log message then
        /// shows the changed value. Any exception is logged rather than rethrown, and Close runs
        /// whether or not the export succeeded.
        /// </summary>
        protected override void SaveFile(string path)
        {
            try
            {
                // The selected carrier's enum value is passed as an int.
                _saveRecallServiceWpf.ExportDataToFile(ref path, GetDataType(),(int)_importCc.Value);
            }
            catch (Exception e)
            {
                MessageLogger.Instance.PublishException("Error recalling " + path, e);
            }

            Close();
        }

        protected override void RecallFile(string path)
        {
        }

        #endregion
        /// <summary>
        /// Summary maps to kScalarMeas, CustomData and VsaDemodVectorData both map to kBusPart, and
        /// any other value falls through to kBusPart_Data. The stored value is cast through int to
        /// the enum before the switch.
        /// </summary>
        private DataContainerType GetDataType()
        {
            SaveRecallDemodInfoDataType dataInfoSelection =(SaveRecallDemodInfoDataType)(int) _demodInfoDataType.Value;

            switch (dataInfoSelection)
            {
                case SaveRecallDemodInfoDataType.Summary:
                    return DataContainerType.kScalarMeas;
                case SaveRecallDemodInfoDataType.CustomData:
                    return DataContainerType.kBusPart;
                case SaveRecallDemodInfoDataType.VsaDemodVectorData:
                    return DataContainerType.kBusPart;
            }

            return DataContainerType.kBusPart_Data;
        }

        private void OnDataTypeChanged()
        {
            CreateSaveRecallDefinition();
        }
    }
}
