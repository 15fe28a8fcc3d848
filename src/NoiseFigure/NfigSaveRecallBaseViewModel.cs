using System;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GpsaEngine;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.Dsp;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.InternalSource;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Serialize;
using Agilent.SA.SystemInternal;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Xsa.Presentation.Measurements;
using Xsa.Presentation.SaveRecall;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    /// <summary>Base View model class for noise figure save/recall graph viewmodels</summary>
    [ViewAttribute(typeof(NfigSaveRecallTableView))]
    internal abstract class NfigSaveRecallBaseViewModel : SaveRecallBaseViewModel
    {
        /// <summary>Gets the type of the data object.</summary>
        protected abstract DataContainerType DataType { get; }

        /// <summary>Gets the file extension without the dot.</summary>
        protected override string DefaultExtension { get { return ".csv"; } }

        /// <summary>Gets the type of the file.</summary>
        protected override SaveRecallKind FileKind { get { return SaveRecallKind.Nfig; } }

        /// <summary>Initializes a new instance of the <see cref="NfigSaveRecallBaseViewModel"/> class.</summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="viewLocator">The view locator.</param>
        /// <param name="serviceContext">The service context.</param>
        protected NfigSaveRecallBaseViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Set from profile data if this is the highest level class
            if (this.GetType() == typeof(NfigSaveRecallBaseViewModel))
            {
                // The guard is never true, since the class is abstract; concrete subclasses call
                // Initialize themselves.
                this.Initialize();
            }
        }

        /// <summary>Initializes the view model for saving and recalling noise figure data</summary>
        protected void Initialize()
        {
            // Kept so subclasses can call base.Initialize and reach the shared setup through one
            // chain.
            base.Initialize();
        }

        /// <summary>Updates the with last file information.</summary>
        /// <param name="fileBrowserConfiguration">The file browser configuration.</param>
        protected override void UpdateWithLastInfo(FileBrowserConfiguration fileBrowserConfiguration)
        {
            // With no browser configuration there is no last file to restore, so nothing is
            // queried.
            if (fileBrowserConfiguration == null)
            {
                return;
            }

            // The lookup is keyed by DataType, so each noise-figure data kind remembers its own
            // last file apart from the others.
            _saveRecallServiceWpf.GetDataInfo(fileBrowserConfiguration, this.DataType);
        }

        /// <summary>Gets the default directory.</summary>
        /// <param name="appInfo">The application information.</param>
        /// <returns>Path to default directory for data container type.</returns>
        protected override string GetDefaultDirectory(IApplicationInfo appInfo)
        {
            // Each data type gets its own default folder, so saving an ENR table does not move
            // where frequency lists open.
            return _saveRecallService.GetDataDefaultDirectory(this.DataType, appInfo);
        }

        /// <summary>Saves the file.</summary>
        /// <param name="fullFileName">Full pathname of the data file.</param>
        protected override void SaveFile(string fullFileName)
        {
            // A failed export is logged and not rethrown, so the dialog still closes below and the
            // caller sees no exception.
            try
            {
                // Export the data object.
                _saveRecallServiceWpf.ExportDataToFile(ref fullFileName, this.DataType, SaveDataFileFormat.DefaultAll);
            }
            catch (Exception e)
            {
                // fullFileName is passed by ref to the export, so the logged name is the one the
                // service left in it, which may not be the one passed in.
                MessageLogger.Instance.PublishException("Error saving " + fullFileName, e);
            }

            // Close runs on success and on failure alike.
            this.Close();
        }

        /// <summary>Recalls the file.</summary>
        /// <param name="fullFileName">Full pathname of the data file.</param>
        protected override void RecallFile(string fullFileName)
        {
            // The dialog closes before the import, so it is already gone whether the recall
            // succeeds or fails.
            this.Close();

            try
            {
                // Import/recall the data object
                _saveRecallServiceWpf.ImportDataFromFile(fullFileName, this.DataType);
            }
            catch (Exception e)
            {
                // Recall errors are only logged; nothing is returned or rethrown to show the
                // import failed.
                MessageLogger.Instance.PublishException("Error recalling " + fullFileName, e);
            }
        }
    }
}
