/*
 * Recall page for amplitude correction files. It is a recall page rather than a save page, and its
 * default prefix and extension are Ampcor_ and .csv. Both reading the last file info and importing
 * the chosen file go through the WPF save/recall service with the amplitude correction group
 * container type.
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
    /// <summary>The amplitude corrections page of the recall panel.</summary>
    [View(typeof(RecallUserAmpCorView))]
    public class RecallAmpCorViewModel : SaveRecallBaseViewModel
    {
        public RecallAmpCorViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(RecallAmpCorViewModel))
            {
                Initialize();
            }
        }

        protected override bool IsSave
        {
            get { return false; }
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
            InitializeSaveRecallPanel("RecallAmpCorSaveRecallPanel", "RecallAmpCorFromFile", SoftpanelResources.Methods.RecallFrom);
        }

        protected override void UpdateWithLastInfo(FileBrowserConfiguration fileBrowserConfiguration)
        {
            // Without a configuration there is no last file info to fill in, so nothing is read.
            if (fileBrowserConfiguration == null)
            {
                return;
            }
            _saveRecallServiceWpf.GetDataInfo(fileBrowserConfiguration, DataContainerType.AmpCorGroup);
        }

        protected override void RecallFile(string fullFileName)
        {
            // The page closes before the import, so it is gone whether or not the import succeeds.
            Close();
            try
            {
                _saveRecallServiceWpf.ImportDataFromFile(fullFileName, DataContainerType.AmpCorGroup);
            }
            catch (Exception e)
            {
                // A failed import is logged as an error that names the file, instead of being
                // thrown to the caller.
                MessageLogger.Instance.PublishException("Error recalling " + fullFileName, e, EventLogEntryType.Error);
            }
        }
    }
}
