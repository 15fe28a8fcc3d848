/*
 * Builds the P-RS/MBMS edit dialog page. It adds four headings and pulls fifteen MBSFN, PMCH and
 * P-RS settings by name from the shared view data, then sets the title. LteOtherCtrlChViewModel
 * constructs this page with its own view data and switches to it when the EditPRSMBMSCtrlCh action
 * runs, so any name listed here must exist in that shared view data.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// 'Edit P-RS/MBMS' dialog viewmodel
    /// </summary>
    [View( typeof( LteEditPrsMbmsView ) )]
    public class LteEditPrsMbmsViewModel : DialogPageViewModelEx
    {
        public LteEditPrsMbmsViewModel( IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext )
            : base( viewData, parent, viewLocator, serviceContext )
        {
            // Guarding on the exact type keeps Initialize from running before a subclass's
            // constructor body; a subclass calls it itself.
            if( this.GetType( ) == typeof( LteEditPrsMbmsViewModel ) )
            {
                this.Initialize( );
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            this.AddValue(new LocalLabel( "MBMS" ) { LabelFunc = SoftpanelResources.Methods.MBMS } );
            this.AddValue(new LocalLabel( "P-RS" ) { LabelFunc = SoftpanelResources.Methods.Prs } );
            this.AddValue(new LocalLabel( "MBSFNSubFrameConfigAndPMCH" ) { LabelFunc = SoftpanelResources.Methods.MBSFNSubFrameConfiguration } );
            this.AddValue(new LocalLabel( "PMCH" ) { LabelFunc = SoftpanelResources.Methods.PMCHInclude } );

            // "DemodLTERbAutoDetectEnabled" is also included by the user channel page. The table
            // names feed the MBSFN subframe configuration and PMCH headings, and the PRS names
            // feed the P-RS heading.
            ValueUtils.IncludeValuesByName( this, base.ViewData, "DemodLTERbAutoDetectEnabled", "MBSFNSubFrameConfigurationTable", "PMCHPresentTable",
                "PMCHPowerBoostTable", "PMCHModTypeTable", "DemodLTEMBSFNActive", "DemodLTEMBSFNRSScaleFactor", "DemodLTEPMCHScaleFactorV",
                "DemodLTEMBSFNAreaId", "DemodLTENonMBSFNRegionLength", "DemodLTEPRSActive", "DemodLTEPRSBandwidth",
                "DemodLTEPRSScaleFactor", "DemodLTEPRSConfigIndex", "DemodLTEPRSNumSubframes");

            this.Name.GetFunction = SoftpanelResources.Methods.EditPRSMBMSCtrlCh;
        }
    }
}
