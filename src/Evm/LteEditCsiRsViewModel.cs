/*
 * Builds the CSI-RS edit dialog page. It adds a CSI-RS heading and a non-zero-power subsection
 * heading, then pulls five CSI-RS settings by name from the shared view data and sets the title.
 * The Other Control Channels page creates this page with its own view data.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.LteAdvEvm;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Serialize;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Edit CSI-RS dialog
    /// </summary>
    [View( typeof( LteEditCsiRsView ) )]
    public class LteEditCsiRsViewModel : DialogPageViewModelEx
    {
        public LteEditCsiRsViewModel( IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext )
            : base( viewData, parent, viewLocator, serviceContext )
        {
            // Initialize runs here only for this exact type, so a subclass must call it itself.
            if( this.GetType( ) == typeof( LteEditCsiRsViewModel ) )
            {
                this.Initialize( );
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            this.AddValue(new LocalLabel( "CSI-RS" ) { LabelFunc = SoftpanelResources.Methods.CSIRSTitle } );
            this.AddValue(new LocalLabel( "NonzeroPowerCSIRS" ) { LabelFunc = SoftpanelResources.Methods.NonzeroPowerCSIRS } );
            
            // The last two names are the non-zero-power configuration and subframe configuration
            // indexes grouped under the NonzeroPowerCSIRS heading.
            ValueUtils.IncludeValuesByName( this, base.ViewData, "DemodLTECSIRSActive", "DemodLTECSIRSNumPorts", "DemodLTECsiRscaleFactor",
                "DemodLTECSIRSNonZeroConfigIndex", "DemodLTECSIRSNonZeroSubframeConfigIndex"); 

            this.Name.GetFunction = SoftpanelResources.Methods.EditCSIRSCtrlCh;
        }
    }
}
