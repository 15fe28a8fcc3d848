using Agilent.SA.Measurements.LogPlot;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.LogPlot
{
    /// <summary>
    /// The model backing the panel located at the bottom of the limits fact.
    /// This includes the limit properties panel as well as the dialog used to create new limits.
    /// </summary>
    internal class LogPlotLimitsPanelViewModel : LimitsPanelViewModel
    {
        public LogPlotLimitsPanelViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass can call it after its own
            // setup.
            if (GetType() == typeof(LogPlotLimitsPanelViewModel))
            {
                Initialize();
            }
        }

        protected override IViewModel CreateEditLimitDialogViewModel(IViewDataEx viewData, Locator viewLocator, ServiceContext serviceContext)
        {
            return new LogPlotEditLimitDialogViewModel(viewData, this, viewLocator.CreateChild("EditLimitDialog"), serviceContext);
        }

        /// <summary>
        /// Each property panel gets a child locator named with its index, keeping locators distinct
        /// across limits.
        /// </summary>
        protected override IViewModel CreateLimitPropertyPanelViewModel(IViewDataEx viewData, int i)
        {
            return new LogPlotLimitPropertyPanelViewModel(viewData, i, this, ViewLocator.CreateChild("Limit Properties" + i), ServiceContext);
        }
    }
}
