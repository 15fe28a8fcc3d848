/*
 * View model for the nonlinear FM settings page. It adds the view data's values by name and
 * decides whether each polynomial coefficient is shown and which help text explains a hidden one.
 */
using System;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Pulse
{
    [View(typeof(PulseNonlinearFMTabView))]
    class PulseNonlinearFMTabViewModel : DialogPageViewModelEx
    {
        public PulseNonlinearFMTabViewModel(Agilent.SA.Vsa.IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // As on the other pulse setting pages, the page shows the values of viewData by name.
            this.Initialize();
            ValueUtils.AddValuesByName(this, viewData, null, null);
        }

        public LocalDataTable CoefficientTable { get; private set; }

        /// <summary>
        /// A coefficient shows only when the reference is manual and its index does not exceed the
        /// polynomial order. With manual reference and order 3, indexes 0–3 are visible and 4 is
        /// collapsed.
        /// </summary>
        private VisibilityType GetCoefVisibility(int index)
        {
            bool isManual = this.Data.SafeGetValue<AutoMan>("NonlinearFMReference") == AutoMan.Man;
            int order = this.Data.SafeGetValue<int>("NonlinearFMPolynomialCoefOrder");
            if (!isManual || index > order)
            {
                return VisibilityType.Collapsed;
            }
            return VisibilityType.Visible;
        }

        /// <summary>
        /// The row is not used. Auto reference gets the reference message, and any other setting
        /// gets the order message.
        /// </summary>
        private String GetCoefHelp(int row)
        {
            return this.Data.SafeGetValue<AutoMan>("NonlinearFMReference") == AutoMan.Auto ? SoftpanelResources.PulseNlfmManualCoefsDisabledMessageRef : SoftpanelResources.PulseNlfmManualCoefsDisabledMessageOrder;
        }
    }
}
