/*
 * Sets up the log plot's Meas Setup hardkey panel, naming it and supplying an ordered map from tab
 * titles to the view model types that show Settings, Limits, Noise Cancel and Advanced. The
 * insertion order of the OrderedDictionary sets the tab order.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Specialized;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.LogPlot
{
    public class LogPlotMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public LogPlotMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for an object of exactly this type; for a derived type the
            // call is skipped.
            if (GetType() == typeof(LogPlotMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }

            // Set after Initialize, so this name replaces any name the setup assigned.
            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            OrderedDictionary tabs = new OrderedDictionary();
            tabs.Add("Settings", typeof(LogPlotSettingsPanelViewModel));
            tabs.Add("Limits", typeof(LogPlotLimitsPanelViewModel));
            tabs.Add("Noise Cancel", typeof(LogPlotNoiseCancelPanelViewModel));
            // The Advanced tab uses a generic settings panel view model built around the advanced
            // panel's view.
            tabs.Add("Advanced", typeof(StdSettingsPanelViewModel<LogPlotAdvancedPanelView>
                ));
			this.TabList = tabs;
        }
    }
}
