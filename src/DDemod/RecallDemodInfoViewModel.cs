/*
 * Recall-side view model for demod info: it reports itself as not a save, names itself "Demod
 * Info", and sets up the shared save/recall panel with a recall panel, action and recall method.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    class RecallDemodInfoViewModel : DDemodSaveRecallBaseViewModel
    {
        protected override bool IsSave => false;

        public RecallDemodInfoViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact type check runs Initialize only when this class itself is built, so a
            // subclass instance skips this call.
            if (GetType() == typeof(RecallDemodInfoViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            Name.GetFunction = () => "Demod Info";
            InitializeSaveRecallPanel(
                "RecallDemodInfoPanel",
                "SaveRecallAction",
                SoftpanelResources.Methods.RecallFrom);
        }
    }
}
