/*
 * Runs the save or recall page for an amplitude correction group, with the direction fixed by the
 * constructor. Initialize picks the panel names and label that match the direction. The overrides
 * supply the default folder, fill the file browser and write or read the file, each for the
 * AmpCorGroup container. A failed save or recall is logged, not thrown, so the page closes either
 * way.
 */
using System;
using System.Diagnostics;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Agilent.SA.SystemInternal;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SaveRecall
{
    /// <summary>The correction group page of the save or recall panel; the direction is fixed by the constructor argument.</summary>
    [View(typeof(SaveRecallSelectionPanelView))]
    public class SaveRecallCorrectionGroupViewModel : SaveRecallBaseViewModel
    {
        private readonly bool _isSave;

        public SaveRecallCorrectionGroupViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, bool isSave)
            : base(model, parent, viewLocator, serviceContext)
        {
            _isSave = isSave;
            // Initialize runs here only when the object is exactly this type; for a subclass this
            // constructor skips it, so the subclass's own constructor can finish first.
            if (GetType() == typeof(SaveRecallCorrectionGroupViewModel))
            {
                Initialize();
            }
        }

        protected override bool IsSave
        {
            get { return _isSave; }
        }

        protected override string DefaultPrefix
        {
            // Together with DefaultExtension this builds the default file name, with the prefix
            // "Ampcor_" and the extension ".csv".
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
            if (IsSave)
            {
                InitializeSaveRecallPanel("SaveCorrectionGroupSaveRecallPanel", "SaveCorrectionGroupSaveToFile", SoftpanelResources.Methods.SaveAs_Slider);
            }
            else
            {
                InitializeSaveRecallPanel("RecallCorrectionGroupSaveRecallPanel", "RecallCorrectionGroupFromFile", SoftpanelResources.Methods.RecallFrom);
            }
        }

        protected override string GetDefaultDirectory(IApplicationInfo appInfo)
        {
            return _saveRecallService.GetDataDefaultDirectory(DataContainerType.AmpCorGroup, appInfo);
        }

        protected override void UpdateWithLastInfo(FileBrowserConfiguration fileBrowserConfiguration)
        {
            // A null configuration has nothing to fill, so it is left alone instead of being
            // passed to the service.
            if (fileBrowserConfiguration == null)
            {
                return;
            }
            _saveRecallServiceWpf.GetDataInfo(fileBrowserConfiguration, DataContainerType.AmpCorGroup);
        }

        protected override void SaveFile(string fullFileName)
        {
            try
            {
                // The name is passed by ref, so the export may change it; the error message below
                // then shows the changed name.
                _saveRecallServiceWpf.ExportDataToFile(ref fullFileName, DataContainerType.AmpCorGroup);
            }
            catch (Exception e)
            {
                MessageLogger.Instance.PublishException("Error saving " + fullFileName, e, EventLogEntryType.Error);
            }
            // Close comes after the try/catch, so the page closes after a save that succeeds and
            // after one that fails and is logged.
            Close();
        }

        protected override void RecallFile(string fullFileName)
        {
            // Closing before the import means the panel is already gone when the import runs,
            // whether it succeeds or fails and is logged.
            Close();
            try
            {
                _saveRecallServiceWpf.ImportDataFromFile(fullFileName, DataContainerType.AmpCorGroup);
            }
            catch (Exception e)
            {
                MessageLogger.Instance.PublishException("Error recalling " + fullFileName, e, EventLogEntryType.Error);
            }
        }
    }
}
