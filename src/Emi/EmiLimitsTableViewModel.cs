using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi
{
    /// <summary>
    /// The Limits Table dialog of the EMI Limits tab: one row per limit, each row the property
    /// panel of that limit.
    /// </summary>
    [View(typeof(EmiLimitsTableView))]
    class EmiLimitsTableViewModel : DialogViewModelEx
    {
        public EmiLimitsTableViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(EmiLimitsTableViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// The limit rows, in limit order.
        /// </summary>
        public List<IViewModel> Limits { get; } = new List<IViewModel>();

        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.LimitsTable;

            // The view data is the Limits tab's LimitViewData, which holds one property view data
            // per limit.
            int limitCount = ((LimitViewData)ViewData).LimitPropertyCollection.Count;
            for (int i = 0; i < limitCount; i++)
            {
                var row = new EmiLimitPropertyPanelViewModel(ViewData, i, this, ViewLocator.CreateChild("Limit " + i), ServiceContext);
                AddChild(row);
                Limits.Add(row);
            }
        }
    }
}
