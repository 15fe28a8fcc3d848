using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// EvmMeasSetupSummaryDemodTabViewModel
    /// </summary>
    [View(typeof(EvmMeasSetupSummaryDemodTabView))]
    internal class EvmMeasSetupSummaryDemodTabViewModel : DialogPageViewModelEx
    {
        #region Constructors
        /// <summary>
        /// Constructor. Do not call this directly. Use ViewModelBase.ConstructViewModel instead.
        /// </summary>
        /// <param name="viewData">ViewData that provides instrument parameters binding</param>
        /// <param name="parent">Parent view model</param>
        /// <param name="viewLocator">ViewLocator</param>
        /// <param name="serviceContext">ServiceContext</param>
        public EvmMeasSetupSummaryDemodTabViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a derived class controls when its own
            // setup happens.
            if (GetType() == typeof(EvmMeasSetupSummaryDemodTabViewModel))
            {
                Initialize();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Initialize() for XFramework
        /// </summary>
        protected void Initialize()
        {
            // This tab adds every value in the view data by name, with no extra labels.
            base.Initialize();
            Name.GetFunction = () => SoftpanelResources.Demod;
            ValueUtils.AddValuesByName(this, ViewData);
        }
        #endregion
    }
}
