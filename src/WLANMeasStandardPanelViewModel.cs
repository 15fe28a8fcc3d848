/*
 * Builds the WLAN radio-standard panel on top of the shared measurement-standard panel and ties it
 * to WLANMeasStandardPanelView. The constructor sets the panel's name source, includes a fixed
 * list of values from the view data by name, and adds a Radio Settings label only when the view
 * data has a ModFormat value.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(WLANMeasStandardPanelView))]
    internal class WLANMeasStandardPanelViewModel : MeasStandardPanelViewModel
    {
        public WLANMeasStandardPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // Runs before the lines below, so Initialize sees none of the values they include; in
            // a subclass the lines below still run but Initialize is left to the subclass.
            if (GetType() == typeof(WLANMeasStandardPanelViewModel)) { Initialize(); }

            Name.GetFunction = SoftpanelResources.Methods.Radio;

            ValueUtils.IncludeValuesByName(this, viewData, new string[]
            {
                "WLANRadioStd Auto",
                "WLANRadioStd",
                "RadioStdCascadingInfoValue",
                "ModFormat",
                "ModFormatBG",
                "SubCarrierSpacing",
                "GuardInterval",
                "OtherGuardInterval",
                "HESubCarrierSpacing",
                "HeGuardIntvl",
                "HeOtherGuardInterval",
                "HeLtfSize"
            });

            // The label is added only when the view data holds a ModFormat value.
            if (((IViewData)viewData).Values["ModFormat"] != null)
            {
                var radioSettingsLabel = new LocalLabel(Agilent.SA.Names.RadioSettings);
                radioSettingsLabel.LabelFunc = SoftpanelResources.Methods.RadioSettings;
                AddValue(radioSettingsLabel);
            }
        }
    }
}
