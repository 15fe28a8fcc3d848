/*
 * A signal path configuration page. It exposes three data tables read by name from Values after
 * the named view data values are added. It also adds a help hint value, whose text comes from a
 * resource callback, and a note value holding a fixed string about match entry formats. The table
 * getters cast, so a missing type match throws.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    [ViewAttribute(typeof(SignalConfigDialogView))]
    public class SignalPathConfigTabDialogViewModel : DialogPageViewModelEx
    {
        public LocalDataTable SignalPathInfoTable
        {
            get { return (LocalDataTable)Values["SignalPathInfoTable"]; }
        }

        public LocalDataTable SignalPathConfigTable
        {
            get { return (LocalDataTable)Values["SignalPathConfigTable"]; }
        }

        public LocalDataTable SignalPathConfigUserDefinedTable
        {
            get { return (LocalDataTable)Values["SignalPathConfigUserDefinedTable"]; }
        }

        public SignalPathConfigTabDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base ( viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass does not run it from here.
            if (GetType() == typeof(SignalPathConfigTabDialogViewModel))
            {
                Initialize();
            }
        }
        protected void Initialize()
        {
            base.Initialize ();
            Name.GetFunction = SoftpanelResources.Methods.NfigSignalPathConfig;
            ValueUtils.AddValuesByName ( this, ViewData );
            // The callback is called once here. The stored hint text is fixed at setup and does
            // not follow later changes to the resource.
            AddHintValue("SignalPathConfigHelpMessage", SoftpanelResources.Methods.NfigSignalPathConfigMessage);
            AddNotes();
        }

        /// <summary>
        /// Stores the callback's result in a new string value under the given key.
        /// </summary>
        private void AddHintValue(string key, Func<string> callback)
        {
            var viewValue = new LocalStringValue(key);
            viewValue.Value = callback();
            AddValue(viewValue);
        }
        private void AddNotes()
        {
            var viewValue = new LocalStringValue("NoteForMatch");
            // This note is a literal string, not a resource lookup like the hint.
            viewValue.Value = "* May be entered as Return Loss (-xx.x dB), VSWR or Refl Coefficient";
            AddValue(viewValue);
        }
    }
}
