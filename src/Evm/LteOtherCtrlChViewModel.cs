/*
 * Builds the Other Control Channels dialog page and wires it to two sub-pages. Initialize pulls
 * the include/exclude-all actions, two include tables and two edit actions from the shared view
 * data. It creates the P-RS/MBMS and CSI-RS pages over that same view data and registers them as
 * children. It then sets each edit action so that invoking it switches to the matching child page.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Evm;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Other control channels dialog
    /// </summary>
    [View( typeof( LteOtherCtrlChView ) )]
    public class LteOtherCtrlChViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// Being expression-bodied, this property reads the header text from the resources on every
        /// get.
        /// </summary>
        public string CompositeIncludeExcludeAllHeader => SoftpanelResources.CompositeIncludeExcludeAllHeader;

        public LteOtherCtrlChViewModel( IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext )
            : base( viewData, parent, viewLocator, serviceContext )
        {
            // Initialize runs only for this exact type, so a subclass must call it itself after
            // its own setup.
            if( this.GetType( ) == typeof( LteOtherCtrlChViewModel ) )
            {
                this.Initialize( );
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            ValueUtils.IncludeValuesByName( this, base.ViewData, "CompositeIncludeAll", "CompositeExcludeAll", "EditPRSMBMSCtrlCh", "EditCSIRSCtrlCh", "OtherCtrlInclude1Table", "OtherCtrlInclude2Table" );

            // The child page shares this page's view data, so values it includes refer to the same
            // entries. Its locator is a child named after the action key.
            var editPRSMBMSCtrlChVM = new LteEditPrsMbmsViewModel( base.ViewData, this, base.ViewLocator.CreateChild( "EditPRSMBMSCtrlCh" ), base.ServiceContext );
            this.AddChild( editPRSMBMSCtrlChVM, true );
            // The cast throws if the "EditPRSMBMSCtrlCh" entry is not an ActionValue. Assigning
            // Action replaces whatever it held before.
            var pa = (ActionValue)(base.ViewData["EditPRSMBMSCtrlCh"]);
            // The lambda captures the child instance, so every invocation switches to the same
            // page object created above.
            pa.Action = () =>
            {
                this.SwitchPage( editPRSMBMSCtrlChVM );
            };
            var editCSIRSCtrlChVM = new LteEditCsiRsViewModel( base.ViewData, this, base.ViewLocator.CreateChild( "EditCSIRSCtrlCh" ), base.ServiceContext );
            this.AddChild( editCSIRSCtrlChVM, true );
            // Same wiring as the P-RS/MBMS action: a wrong entry type throws, and the captured
            // CSI-RS child is the page switched to.
            var pb = (ActionValue)(base.ViewData["EditCSIRSCtrlCh"]);
            pb.Action = () =>
            {
                this.SwitchPage( editCSIRSCtrlChVM );
            };

            this.Name.GetFunction = SoftpanelResources.Methods.OtherCtrlCh;
        }
    }
}
