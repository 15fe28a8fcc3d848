/*
 * Builds the PDCCH edit dialog page. It pulls the PDCCH allocation table, power scale factors and
 * carrier-aggregation cross-carrier scheduling settings by name from the shared view data. It then
 * adds a heading for each of those three groups and sets the page title.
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
    /// Edit PDCCH dialog
    /// </summary>
    [View( typeof( LteEditPdcchView ) )]
    public class LteEditPdcchViewModel : DialogPageViewModelEx
    {
        public LteEditPdcchViewModel( IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext )
            : base( viewData, parent, viewLocator, serviceContext )
        {
            // Initialize runs from the constructor only for this exact type, so a derived class
            // must call it itself after its own setup.
            if( this.GetType( ) == typeof( LteEditPdcchViewModel ) )
            {
                this.Initialize( );
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // "DemodLTEAutoDetectCtlChPowerLevels" also appears on the basic control channel page.
            // Renaming that key in the view data affects both pages.
            ValueUtils.IncludeValuesByName( this, base.ViewData, "DemodLTEAutoDetectCtlChPowerLevels", "PDCCHAllocTable", "DemodLTEPDCCHScaleFactor", "DemodLTEPDCCHScaleFactorIncr",
                "DemodLTECrossCarrierSchedulingEnabled", "DemodLTESchedulingCellID", "DemodLTEPdschStartOfdmSym", "DemodLTECarrierIndicatorFieldPresent");

            this.AddValue(new LocalLabel( "PDCCHAllocationsTitle" ) { LabelFunc = SoftpanelResources.Methods.PDCCHAllocationsTitle } );
            this.AddValue(new LocalLabel( "PDCCHPowerBoostdBTitle" ) { LabelFunc = SoftpanelResources.Methods.PDCCHPowerBoostdBTitle } );
            // This heading groups the cross-carrier scheduling, scheduling cell ID and carrier
            // indicator field values included above.
            this.AddValue( new LocalLabel( "PDCCHCACrosscarrierSchedulingTitle" ) { LabelFunc = SoftpanelResources.Methods.PDCCHCACrosscarrierSchedulingTitle } );

            this.Name.GetFunction = SoftpanelResources.Methods.EditPDCCHCtrlCh;
        }
    }
}
