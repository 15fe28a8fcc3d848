namespace Xsa.Presentation.Harmonics
{
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// Dialog that shows the range table of the harmonics view data.
    /// </summary>
    [View(typeof(RangeTableQuickView))]
    internal class RangeTableQuickViewModel : DialogPageViewModelEx
    {
        public RangeTableQuickViewModel(HarmonicsViewData viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass runs it once itself.
            if (GetType() == typeof(RangeTableQuickViewModel))
            {
                Initialize(viewData);
            }
        }

        protected void Initialize(HarmonicsViewData viewData)
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.RangeTable;
            AddValue(viewData.RangeDataTable);
        }
    }
}
