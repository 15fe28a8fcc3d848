/*
 * Builds the user channel dialog page from the shared view data. Its Initialize includes the
 * include/exclude-all actions, resource block auto-detect settings, and detect-mode titles and
 * tables. The constructor runs Initialize only for this exact type.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// User control channels dialog
    /// </summary>
    [View( typeof( LteUserChView ) )]
    public class LteUserChViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// This expression-bodied property fetches the header text from the resources on each read.
        /// </summary>
        public string CompositeIncludeExcludeAllHeader => SoftpanelResources.CompositeIncludeExcludeAllHeader;

        public LteUserChViewModel( IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext )
            : base( viewData, parent, viewLocator, serviceContext )
        {
            if( this.GetType( ) == typeof( LteUserChViewModel ) )
            {
                this.Initialize( );
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // "DemodLTERbAutoDetectEnabled" is also listed by the P-RS/MBMS page, so both pages
            // show the entry stored under that key.
            ValueUtils.IncludeValuesByName( this, base.ViewData, "CompositeIncludeAll", "CompositeExcludeAll",
                "DemodLTERbAutoDetectEnabled", "DemodLTERbAutoDetectMode", "DemodLTE_Auto_Decode_DL_Count",
                "DetectModeUserTitle", "DetectModeDemodTitle", "DetectModeUserTable",
                "DetectModeDemodTable" );
        }
    }
}
