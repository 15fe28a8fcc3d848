/*
 * Builds the basic control channel edit dialog page. It pulls control-channel power, PHICH and
 * PBCH values by name from the shared view data. It then adds power boost, PHICH and PBCH section
 * labels and sets the page title. Whether the PBCH label is shown depends on a licence check that
 * is evaluated once, during Initialize.
 */
using System;
using System.Linq;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.LteAdvEvm;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Serialize;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Edit basic control channel dialog
    /// </summary>
    [View( typeof( LteEditBasicCtrlChView ) )]
    public class LteEditBasicCtrlChViewModel : DialogPageViewModelEx
    {
        public LteEditBasicCtrlChViewModel( IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext )
            : base( viewData, parent, viewLocator, serviceContext )
        {
            // The exact-type guard leaves initialization to any derived class's own constructor.
            if( this.GetType( ) == typeof( LteEditBasicCtrlChViewModel ) )
            {
                this.Initialize( );
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // "DemodLTEAutoDetectCtlChPowerLevels" is also included by the PDCCH page, so both
            // pages read that entry from their view data under the same key.
            ValueUtils.IncludeValuesByName( this, base.ViewData, "DemodLTEAutoDetectCtlChPowerLevels", "DemodLTEPdcchAllocConst", "PowerBoostdBTable", 
                "DemodLTEPHICHScaleFactor", "DemodLTEPHICHScaleFactorIncr", "DemodLTEPHICHDespread", "DemodLTEPhichAlloc",
                "DemodLTEPhichDurationMode", "PbchRepetitionActive", "DemodLTEPhichMiDefinition");

            
            this.AddValue(new LocalLabel( "PowerBoostdB" ) { LabelFunc = SoftpanelResources.Methods.PowerBoostdB } );
            this.AddValue(new LocalLabel( "PHICH" ) { LabelFunc = SoftpanelResources.Methods.PHICHTitle } );
            // The direct cast throws if the parent of base.Data is not ISaveRecallable. The TDD
            // flag is a case-sensitive Contains on its Name: a name containing "TDD" passes true,
            // and one containing only "Tdd" passes false.
            this.AddValue(new LocalLabel( "PBCH" ) { LabelFunc = SoftpanelResources.Methods.PbchTitle, IsVisible = LteAdvEvmParamsChecker.IsNBIoT_eMTCLicensed(((ISaveRecallable)base.Data.Parent).Name.Contains("TDD")) } );

            this.Name.GetFunction = SoftpanelResources.Methods.EditBasicCtrlCh;
        }
    }
}
