using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// 'RNTI and DCI Settings' dialog viewmodel, opened from the downlink decode page
    /// </summary>
    [View( typeof( LteRntiDciDecodeView ) )]
    public class LteRntiDciDecodeViewModel : DialogPageViewModelEx
    {
        public LteRntiDciDecodeViewModel( IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext )
            : base( viewData, parent, viewLocator, serviceContext )
        {
            if( this.GetType( ) == typeof( LteRntiDciDecodeViewModel ) )
            {
                this.Initialize( );
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // The DCI detection, RNTI range and PMI report settings of the shared view data, with
            // the tables that group them.
            this.ViewData.IncludeValuesByName( this, new string[] { "DemodLTEDciFormat1Format1ADetect", "DemodLTEULBWForDciDecoding",
                "DciDecodeParamTable", "RntiRangeTable", "ReportedPmiTable" } );

            this.Name.GetFunction = SoftpanelResources.Methods.RNTIDCISettings;
        }
    }
}
