using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using System.Diagnostics.CodeAnalysis;

    using Keysight.XFramework.Presentation;

    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// The view model for DL user mapping
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "xaml file names")]
    public class LteDlUserMappingViewModel : LteUserMappingViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LteDlUserMappingViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The view data service of the defining plug-in.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="viewLocator">The view locator service.</param>
        /// <param name="serviceContext">The service context.</param>
        public LteDlUserMappingViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Guarded so the child pages are created only once, from the most-derived type.
            if (this.GetType() == typeof(LteDlUserMappingViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        protected void Initialize()
        {
            // The base dialog must initialize before children are attached to it.
            base.Initialize();

            // Each page gets its own child locator token under this dialog. Every page also builds
            // its own RB mapping manager in its base Initialize.
            this.AddChild(new LteDlRbDetectViewModel(this.ViewData, this, this.ViewLocator.CreateChild("RBAutoDetect", Keysight.XFramework.Common.LocatorTokenFlags.None), this.ServiceContext), true, false);
            this.AddChild(new LteDlSummaryViewModel(this.ViewData, this, this.ViewLocator.CreateChild("UserChannelSummary", Keysight.XFramework.Common.LocatorTokenFlags.None), this.ServiceContext), true, false);
            this.AddChild(new LtePdschViewModel(this.ViewData, this, this.ViewLocator.CreateChild("PDSCH", Keysight.XFramework.Common.LocatorTokenFlags.None), this.ServiceContext), true, false);
            this.AddChild(new LteDlAllocViewModel(this.ViewData, this, this.ViewLocator.CreateChild("PerAllocationParameters", Keysight.XFramework.Common.LocatorTokenFlags.None), this.ServiceContext), true, false);

            // A lambda, so the localized title is read each time.
            this.Name.GetFunction = () => SoftpanelResources.EditUserMappingTitle;
        }
    }
}
