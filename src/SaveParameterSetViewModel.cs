/*
 * Builds the save panel for measurement parameter sets: it marks the shared base as a save panel
 * and exports the measurement container at the selected parameter set index to the chosen file.
 * Export failures are logged, and the panel closes whether or not the export succeeded.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
    using System;
    using System.Diagnostics;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Serialize;
    using Agilent.SA.SystemInternal;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    internal sealed class SaveParameterSetViewModel
        : SaveRecallParameterSetViewModel
    {
        public SaveParameterSetViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            this.Initialize();
            base.InitializeSaveRecallPanel("SaveRecallPanel", "SaveRecallAction", SoftpanelResources.Methods.SaveAs_Slider);
        }

        protected override bool IsSave
        {
            get { return true; }
        }

        protected override void SaveFile(string path)
        {
            try
            {
                // The path goes by ref, so the export may change it; the error message below shows
                // the path as it stands when the exception surfaces.
                base._saveRecallServiceWpf.ExportDataToFile(ref path, DataContainerType.SA5XXXMsrContainer, this.ParameterSetIndex);
            }
            catch (Exception exc)
            {
                MessageLogger.Instance.PublishException("Error saving " + path, exc, EventLogEntryType.Error);
            }

            // Close sits after the try/catch, so the panel closes on success and on a logged
            // failure alike; recall closes before its import instead.
            this.Close();
        }
    }
}
