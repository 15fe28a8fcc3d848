/*
 * Builds the settings panel for the sweep X-scale view. Setup runs in a fixed order: the base
 * panel first, then the values added by name from the view data, then the panel name bound to the
 * X-scale resource text.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.Controls;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(SweepXScalePanelView))]
    internal class SweepXScalePanelViewModel : SettingsPanelViewModelEx
    {
        public SweepXScalePanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
            ServiceContext serviceContext)
                : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only the exact type initializes here. This keeps a subclass override of AddValues
            // from running before that subclass's own constructor body has finished.
            if (this.GetType() == typeof(SweepXScalePanelViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            AddValues();
            Name.GetFunction = SoftpanelResources.Methods.XScale;
        }

        /// <summary>
        /// With no view data, no values are added.
        /// </summary>
        protected virtual void AddValues()
        {
            if (ViewData != null)
            {
                ValueUtils.AddValuesByName(this, ViewData, null, null);
            }
        }
    }
}
