using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using SoftpanelResources = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Ccdf
{
    /// <summary>
    /// ViewModel of the CCDF Spectrum measurement.
    /// </summary>
    public class CcdfDualRawTraceViewModel : SingleVertDualHorzResultViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CcdfDualRawTraceViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The data object associated with this result.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="viewLocator">The service locator that can be used to find global services.</param>
        /// <param name="serviceContext">The service context.</param>
        public CcdfDualRawTraceViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // This runs only for the exact type, so a derived class can call Initialize itself
            // after its own setup.
            if (this.GetType() == typeof(CcdfDualRawTraceViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Initialize local variables and configure any dependent objects.
        /// </summary>
        protected new void Initialize()
        {
            // "new" hides the base Initialize rather than overriding it, so a call through a base
            // reference still runs only the base version.
            base.Initialize();
            // ResultSetName is set after base.Initialize, which means it takes over from any value
            // the base set.
            this.ResultSetName = "Slot";
            this.Name.GetFunction = () => string.Format(SoftpanelResources.DualGraph0, "CCDF");
        }

        public ViewModelValue NumericResult => (ViewModelValue)this.Values["NumericResult"];

        public ViewModelValue TraceResult => (ViewModelValue)this.Values["TraceResult"];

        public ViewModelValue SlotTraceResult => (ViewModelValue)this.Values["SlotTraceResult"];
    }
}
