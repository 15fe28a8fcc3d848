/*
 * Builds the uplink user mapping dialog by adding nine child pages in a fixed order. Every page
 * shares this dialog's view data and service context and gets its own child locator token. The
 * inherited Kind makes the dialog full screen when the front panel keyboard layout is "4U", and
 * simplex otherwise, including when no front panel service is found.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using System.Diagnostics.CodeAnalysis;

    using Keysight.XFramework.Presentation;

    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// The view model for UL user mapping
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "xaml file names")]
    public class LteUlUserMappingViewModel : LteUserMappingViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LteUlUserMappingViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The view data service of the defining plug-in.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="viewLocator">The view locator service.</param>
        /// <param name="serviceContext">The service context.</param>
        public LteUlUserMappingViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact-type guard ensures a subclass runs Initialize only once, from its own
            // constructor, rather than once here as well.
            if (this.GetType() == typeof(LteUlUserMappingViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            // Each child constructs and initializes itself inside this call. The RB detect, user
            // summary, channel summary and PUSCH pages each create their own LteRbMappingManager
            // in their base Initialize, so those pages do not share one manager.
            this.AddChild(new LteUlRbDetectViewModel(this.ViewData, this, this.ViewLocator.CreateChild("RBAutoDetect", Keysight.XFramework.Common.LocatorTokenFlags.None), this.ServiceContext), true, false);
            this.AddChild(new LteUlUserSummaryViewModel(this.ViewData, this, this.ViewLocator.CreateChild("UserSummary", Keysight.XFramework.Common.LocatorTokenFlags.None), this.ServiceContext), true, false);
            this.AddChild(new LteUlChSummaryViewModel(this.ViewData, this, this.ViewLocator.CreateChild("UserChannelSummary", Keysight.XFramework.Common.LocatorTokenFlags.None), this.ServiceContext), true, false);
            this.AddChild(new LtePuschViewModel(this.ViewData, this, this.ViewLocator.CreateChild("PUSCH", Keysight.XFramework.Common.LocatorTokenFlags.None), this.ServiceContext), true, false);
            this.AddChild(new LtePuschSlotViewModel(this.ViewData, this, this.ViewLocator.CreateChild("PUSCHPerSlotParameters", Keysight.XFramework.Common.LocatorTokenFlags.None), this.ServiceContext), true, false);
            this.AddChild(new LtePucchViewModel(this.ViewData, this, this.ViewLocator.CreateChild("PUCCH", Keysight.XFramework.Common.LocatorTokenFlags.None), this.ServiceContext), true, false);
            this.AddChild(new LtePucchSlotViewModel(this.ViewData, this, this.ViewLocator.CreateChild("PUCCHPerSlotParameters", Keysight.XFramework.Common.LocatorTokenFlags.None), this.ServiceContext), true, false);
            this.AddChild(new LteSrsViewModel(this.ViewData, this, this.ViewLocator.CreateChild("SRS", Keysight.XFramework.Common.LocatorTokenFlags.None), this.ServiceContext), true, false);
            this.AddChild(new LtePrachViewModel(this.ViewData, this, this.ViewLocator.CreateChild("PRACH", Keysight.XFramework.Common.LocatorTokenFlags.None), this.ServiceContext), true, false);

            // A lambda is used because EditUserMappingTitle is read as a property rather than
            // passed as a method group. It is still read anew each time the name is fetched.
            this.Name.GetFunction = () => SoftpanelResources.EditUserMappingTitle;
        }
    }
}
