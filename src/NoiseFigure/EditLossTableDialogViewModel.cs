/*
 * An overlay dialog that holds one edit-loss-table page. The page gets the same view data, so it
 * reads its table editor manager from the data this dialog was given. The page uses a child
 * locator named "EditLossDialogPage".
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    internal class EditLossTableDialogViewModel : DialogViewModelEx
    {
        public override DialogKind Kind {
            get {
                return DialogKind.Overlay;
            }
        }
        public EditLossTableDialogViewModel ( 
            IViewDataEx viewData,
            IViewModel parent, 
            Locator viewLocator, 
            ServiceContext serviceContext )
            : base (viewData,parent,viewLocator,serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass does not run it from here.
            if ( GetType() == typeof(EditLossTableDialogViewModel) )
                Initialize ( viewData );
        }

        protected void Initialize ( IViewDataEx viewData ) {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.EditLossTable;
            // The dialog's own view data is passed down. The page's lookup of
            // "lossTableEditorResultManager" therefore depends on what this dialog received.
            AddChild ( new EditLossTableDialogPageViewModel ( viewData, this, ViewLocator.CreateChild("EditLossDialogPage"), ServiceContext ),true );
        }
    }
}
