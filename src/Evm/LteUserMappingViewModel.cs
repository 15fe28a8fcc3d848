using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using Agilent.SA.InstInterfaces;

    using Keysight.XFramework.Presentation;

    /// <summary>
    /// The base class for DL/UL user mapping dialog view models.
    /// </summary>
    public abstract class LteUserMappingViewModel : LteSimplexDialogBase
    {
        /// <summary>
        /// Gets the kind of dialog, which depends on the front panel keyboard layout.
        /// </summary>
        public override DialogKind Kind
        {
            // Evaluated on each read, so the dialog kind follows the front panel service present
            // at that moment.
            get
            {
                var frontPanel = InstrumentServiceProvider.GetService<IFrontPanelService>();
                // Falls back to Simplex when no front panel service is registered. Only the "4U"
                // layout gets a full-screen dialog.
                if (frontPanel != null && frontPanel.KeyboardLayout == "4U")
                {
                    return DialogKind.FullScreen;
                }

                return DialogKind.Simplex;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LteUserMappingViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The view data service of the defining plug-in.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="viewLocator">The view locator service.</param>
        /// <param name="serviceContext">The service context.</param>
        public LteUserMappingViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
        }
    }
}
