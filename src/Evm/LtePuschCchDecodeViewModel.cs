using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// 'PUSCH PUCCH Decode Params' dialog viewmodel, opened from the uplink decode page
    /// </summary>
    [View( typeof( LtePuschCchDecodeView ) )]
    public class LtePuschCchDecodeViewModel : DialogPageViewModelEx
    {
        public LtePuschCchDecodeViewModel( IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext )
            : base( viewData, parent, viewLocator, serviceContext )
        {
            if( this.GetType( ) == typeof( LtePuschCchDecodeViewModel ) )
            {
                this.Initialize( );
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // The uplink decode settings of the shared view data: each Auto switch with the sizes
            // and offsets it governs, PUSCH first, then PUCCH.
            this.ViewData.IncludeValuesByName( this, new string[] { "DemodLTEPuschHarqAckInfoSizeAuto", "DemodLTEPuschHarqAckInfoSize",
                "DemodLTEPuschHarqAckOffsetIndex", "DemodLTEPuschRiInfoSizeAuto", "DemodLTEPuschRiInfoSize", "DemodLTEPuschRiOffsetIndex",
                "DemodLTEPuschCqiPmiInfoSizeAuto", "DemodLTEPuschCqiPmiInfoSize", "DemodLTEPuschCqiPmiOffsetIndex",
                "DemodLTEPucchHarqAckInfoSizeAuto", "DemodLTEPucchHarqAckInfoSize", "DemodLTEPucchCqiPmiInfoSizeAuto", "DemodLTEPucchCqiPmiInfoSize" } );

            this.Name.GetFunction = SoftpanelResources.Methods.PUSCHPUCCHDecodeParams;
        }
    }
}
