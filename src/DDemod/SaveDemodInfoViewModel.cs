/*
 * Save-side demod-info panel. It takes the data-type, extension and index logic from
 * DDemodSaveRecallBaseViewModel, and adds only IsSave as true, the "Demod Info" name and a panel
 * whose action uses the Save As text.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    internal class SaveDemodInfoViewModel : DDemodSaveRecallBaseViewModel
    {
        protected override bool IsSave { get { return true; } }

        public SaveDemodInfoViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(SaveDemodInfoViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            // The base Initialize must run first because it creates the Data Type and Filter Type
            // values this panel shows.
            base.Initialize();
            Name.GetFunction = () => "Demod Info";
            InitializeSaveRecallPanel("SaveDemodInfoPanel", "SaveRecallAction", SoftpanelResources.Methods.SaveAs);
        }
    }
}
