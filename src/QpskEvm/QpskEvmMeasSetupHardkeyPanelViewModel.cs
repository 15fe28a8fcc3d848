/*
 * Meas setup hardkey panel that builds its tab list in a fixed order: settings, radio, limits,
 * global. A tab is given either as a bare view model type or as a tab info that pairs the type
 * with a title function.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Specialized;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.QpskEvm
{
    internal sealed class QpskEvmMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public QpskEvmMeasSetupHardkeyPanelViewModel(
            IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            this.Initialize();
            this.Name.GetFunction = () => SoftpanelResources.Methods.MeasSetup();
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // OrderedDictionary keeps insertion order, which sets the tab order; keys must be
            // unique because Add throws on a duplicate key.
            var tabList = new OrderedDictionary();
            tabList.Add("Settings", typeof(QpskEvmSettingsPanelViewModel));
            // The radio tab reuses the WCDMA measurement standard panel.
            tabList.Add("Radio", new HardkeyPanelTabInfo(typeof(WcdmaMeasStandardPanelViewModel), () => SoftpanelResources.Methods.Radio()));
            tabList.Add("Limits", new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<QpskEvmLimitsPanelView>), () => SoftpanelResources.Methods.Limits()));
            tabList.Add("Global", typeof(GlobalPanelViewModel));
            this.TabList = tabList;
        }
    }
}
