using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// EvmMeasSetupSummaryCommonTabViewModel
    /// </summary>
    [View(typeof(EvmMeasSetupSummaryCommonTabView))]
    internal class EvmMeasSetupSummaryCommonTabViewModel : DialogPageViewModelEx
    {
        #region Constructors
        /// <summary>
        /// Constructor. Do not call this directly. Use ViewModelBase.ConstructViewModel instead.
        /// </summary>
        /// <param name="viewData">ViewData that provides instrument parameters binding</param>
        /// <param name="parent">Parent view model</param>
        /// <param name="viewLocator">ViewLocator</param>
        /// <param name="serviceContext">ServiceContext</param>
        public EvmMeasSetupSummaryCommonTabViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, leaving derived classes to call it
            // themselves.
            if (GetType() == typeof(EvmMeasSetupSummaryCommonTabViewModel))
            {
                Initialize();
            }
        }
        #endregion

        #region Methods
        // Add all the value by name
        /// <summary>
        /// Initialize() for XFramework
        /// </summary>
        protected void Initialize()
        {
            // The base setup runs first, then all values are added by name, and then the section
            // labels are added.
            base.Initialize();
            Name.GetFunction = () => SoftpanelResources.Common;
            ValueUtils.AddValuesByName(this, ViewData);

            //averaging
            var averagingLabel = new LocalLabel("Averaging") { LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Averaging };
            // Averaging, Advanced and Time are heading labels only, with no parameter behind them.
            AddValue(averagingLabel);

            //advanced
            var advancedLabel = new LocalLabel("Advanced") { LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Advanced };
            AddValue(advancedLabel);

            //time
            var timeLabel = new LocalLabel("Time") { LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Time };
            AddValue(timeLabel);
        }
        #endregion
    }
}
