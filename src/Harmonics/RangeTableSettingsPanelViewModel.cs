using Agilent.SA.Vsa;
namespace Xsa.Presentation.Harmonics
{
    using System;

    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// Panel where softkeys for MeasSetup are organized.
    /// </summary>
    [View(typeof(RangeTableSettingsPanelView))]
    internal class RangeTableSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        private RangeTableQuickViewModel _rangeTableQuickView;
        #region Constructors, Initialize

        /// <summary>
        /// Initializes a new instance of the RangeTableSettingsPanelViewModel class.
        /// </summary>
        /// <param name="vd">IViewData value</param>
        /// <param name="parent">Parent value</param>
        /// <param name="serviceContext">Service context for dependency injection services.</param>
        /// <param name="viewLocator">View locator for locating this view within the ViewContext</param>
        public RangeTableSettingsPanelViewModel(IViewDataEx vd, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vd, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when this exact type is constructed. A derived class must call
            // it from its own constructor, so the panel is not built twice or before the derived
            // fields are set.
            if (this.GetType() == typeof(RangeTableSettingsPanelViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Init this object and all of its children.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            this.AddParameters();
        }
        #endregion Constructors, Initialize

        #region Add Values

        /// <summary>
        /// Adds the values.
        /// </summary>
        protected void AddParameters()
        {

            // Values from the view data are added before the quick-view action, so the action
            // follows them in the panel's value list.
            ValueUtils.AddValuesByName(this, this.ViewData, null, null);
            #region File Name
            // The quick view is created once and kept in a field, so every press of the action
            // reopens the same dialog instance. ViewData must be a HarmonicsViewData here, or the
            // cast throws.
            _rangeTableQuickView = new RangeTableQuickViewModel((HarmonicsViewData)ViewData, this, this.ViewLocator.CreateChild("RangeTableQuickViewModel"), ServiceContext);
            AddChild(_rangeTableQuickView);
            // The key "QuickView" must match the lookup in the QuickView property below, or that
            // property fails.
            ActionValue action = new ActionValue("QuickView")
            {
                LabelFunc = SoftpanelResources.Methods.RangeTable,
                Action = ()=> { NavigationService.OpenDialog(_rangeTableQuickView); }
            };
            AddValue(action);
            #endregion
        }

        /// <summary>
        /// Handling the open dialog for range table quick view
        /// </summary>        
        private void OpenRangeTableQuickView()
        {
            NavigationService.OpenDialog(_rangeTableQuickView);
        }

        /// <summary>
        /// Gets info for open quick view keys
        /// </summary>
        public ActionValue QuickView { get { return (ActionValue)Values["QuickView"]; } }
        
        #endregion Add Values
    }
}
