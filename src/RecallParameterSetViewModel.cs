/*
 * Builds the recall panel for measurement parameter sets: it marks the shared save/recall base as
 * a load panel, and when a file is chosen it closes the panel, then imports the file into the
 * measurement container at the selected parameter set index. Import failures are logged, not
 * thrown.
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

    internal sealed class RecallParameterSetViewModel
        : SaveRecallParameterSetViewModel
    {
        public RecallParameterSetViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize adds the parameter-set selection, cascading list and name before the
            // panel is set up with the RecallFrom label.
            this.Initialize();
            base.InitializeSaveRecallPanel("SaveRecallPanel", "SaveRecallAction", SoftpanelResources.Methods.RecallFrom);
        }

        protected override bool IsSave
        {
            get { return false; }
        }

        protected override void RecallFile(string path)
        {
            // Closing comes first, so the panel is gone even if the import below throws.
            this.Close();

            try
            {
                // ParameterSetIndex holds whatever the last UpdateFormat call decoded from the
                // current selection.
                base._saveRecallServiceWpf.ImportDataFromFile(path, DataContainerType.SA5XXXMsrContainer, this.ParameterSetIndex);
            }
            catch (Exception exc)
            {
                // The exception is logged as an error and swallowed, so the caller never sees a
                // failed recall.
                MessageLogger.Instance.PublishException("Error recalling " + path, exc, EventLogEntryType.Error);
            }
        }
    }
}
