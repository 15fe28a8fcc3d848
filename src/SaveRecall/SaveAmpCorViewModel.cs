/*
 * Exports the amplitude correction group to a .csv file whose proposed name starts with "Ampcor_".
 * Initialize names the page and adds the file browser with its "Save As" action. Building the
 * browser settings pulls in the last used correction group file info through UpdateWithLastInfo.
 * Because IsSave is true, committing a file in the browser ends in SaveFile.
 */
using System;
using System.Diagnostics;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Serialize;
using Agilent.SA.SystemInternal;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SaveRecall
{
    /// <summary>The amplitude corrections page of the save panel.</summary>
    [View(typeof(SaveUserAmpCorView))]
    public class SaveAmpCorViewModel : SaveRecallBaseViewModel
    {
        public SaveAmpCorViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when the exact type is built; a subclass's construction
            // skips this call.
            if (GetType() == typeof(SaveAmpCorViewModel))
            {
                Initialize();
            }
        }

        protected override bool IsSave
        {
            get { return true; }
        }

        protected override string DefaultPrefix
        {
            get { return "Ampcor_"; }
        }

        protected override string DefaultExtension
        {
            get { return ".csv"; }
        }

        public override void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.Correction;
            InitializeSaveRecallPanel("SaveAmpCorSaveRecallPanel", "SaveAmpCorSaveToFile", SoftpanelResources.Methods.SaveAs_Slider);
        }

        protected override void UpdateWithLastInfo(FileBrowserConfiguration fileBrowserConfiguration)
        {
            if (fileBrowserConfiguration == null)
            {
                return;
            }
            // The last used file settings come from the correction group container, matching the
            // container SaveFile exports.
            _saveRecallServiceWpf.GetDataInfo(fileBrowserConfiguration, DataContainerType.AmpCorGroup);
        }

        protected override void SaveFile(string fullFileName)
        {
            try
            {
                _saveRecallServiceWpf.ExportDataToFile(ref fullFileName, DataContainerType.AmpCorGroup);
            }
            catch (Exception e)
            {
                MessageLogger.Instance.PublishException("Error saving " + fullFileName, e, EventLogEntryType.Error);
            }
            // Close runs whether or not the export failed, because a failure is only logged and
            // not rethrown.
            Close();
        }
    }
}
