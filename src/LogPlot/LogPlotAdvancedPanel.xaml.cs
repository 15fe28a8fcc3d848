/*
 * Shows the log plot's advanced settings panel by running the panel's base setup and then adding
 * values from the supplied view data by name.
 */
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.LogPlot
{
    [View(typeof(LogPlotAdvancedPanelView))]
    public class LogPlotAdvancedPanelViewModel : SettingsPanelViewModelEx
    {
        public LogPlotAdvancedPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for an object of exactly this type; for a derived type the
            // call is skipped.
            if (GetType() == typeof(LogPlotAdvancedPanelViewModel))
            {
                Initialize();
            }
            // Runs after Initialize on every construction, derived types included.
            ValueUtils.AddValuesByName(this, viewData);
        }
    }
}
