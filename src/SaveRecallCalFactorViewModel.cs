/*
 * Save/recall panel for calibration tables. A flag given at construction decides whether it saves
 * or recalls. The chosen path arrives in SaveFile or RecallFile, which pass it to the save/recall
 * service with the CalibrationTable container type. The same container type also selects the
 * default directory and the last-used file info, and the file kind is fixed to XML cal tables.
 */
using System;
using System.Xml;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.SystemInternal;
using Agilent.SA.Serialize;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;
namespace Xsa.Presentation
{

    [View(typeof(SaveRecallCalFactorView))]
    public class SaveRecallCalFactorViewModel : SaveRecallBaseViewModel
    {
        /// <summary>
        /// Key passed to the base panel setup in Initialize.
        /// </summary>
        public string SaveCalfactorToFile = "SaveRecallCalFactorToFile";

        private Agilent.SA.Serialize.DataContainerType _dataContainerType = DataContainerType.CalibrationTable;
        private bool _isSave;

        protected void Initialize()
        {
            base.Initialize();
            this.Name.GetFunction = SoftpanelResources.Methods.CalFactor;
            // The title lambda reads IsSave each time it is called, while _isSave is assigned only
            // after Initialize returns in the constructor.
            base.InitializeSaveRecallPanel("SaveCalFactorSaveRecallPanel", this.SaveCalfactorToFile, () => this.IsSave ? SoftpanelResources.SaveAs_Slider : SoftpanelResources.RecallFrom);
        }

        public SaveRecallCalFactorViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, bool isSave)
            : base(model, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(SaveRecallCalFactorViewModel))
          {
                this.Initialize();
            }

            _isSave = isSave;
        }

        protected override void SaveFile(string fullFileName)
        {
            try
            {
                // Export errors are logged rather than rethrown, so the panel closes whether or
                // not the save succeeded.
                _saveRecallServiceWpf.ExportDataToFile(ref fullFileName, _dataContainerType);
            }
            catch (Exception e)
            {
                MessageLogger.Instance.PublishException("Error saving " + fullFileName, e);
            }

            this.Close();
        }

        protected override void RecallFile(string fullFileName)
        {
            // Unlike SaveFile, the panel closes before the import starts; a failed import is only
            // logged.
            this.Close();

            try
            {
                _saveRecallServiceWpf.ImportDataFromFile(fullFileName, _dataContainerType);
            }
            catch (Exception e)
            {
                MessageLogger.Instance.PublishException("Error recalling " + fullFileName, e);
            }
        }

        protected override string DefaultPrefix
        {
            get
            {
                return "PSCF_";
            }
        }

        protected override String DefaultExtension
        {
            get
            {
                return ".xml";
            }
        }

        protected override string GetDefaultDirectory(IApplicationInfo appInfo)
        {
            return _saveRecallService.GetDataDefaultDirectory(this._dataContainerType, appInfo);
           
        }

        protected override SaveRecallKind FileKind
        {
            get
            {
                // Combines two flags so that only XML calibration tables are offered.
                return SaveRecallKind.CalTable | SaveRecallKind.Xml; //Cal table needs to be XML
            }
        }

        protected override bool IsSave
        {
            get
            {
                return _isSave;
            }
        }

        protected override void UpdateWithLastInfo(FileBrowserConfiguration fileBrowserConfiguration)
        {
            // A null configuration is skipped; otherwise it is handed to the service along with
            // the cal-table container type.
            if (fileBrowserConfiguration == null) return;
            _saveRecallServiceWpf.GetDataInfo(fileBrowserConfiguration, this._dataContainerType);
        }
    }
}
