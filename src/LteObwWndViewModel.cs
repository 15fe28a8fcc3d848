/*
 * Builds the OBW setup page of the LTE window-configuration dialog. After the base setup it pulls
 * five named values from the view data: OBW visibility, OBW power, threshold, threshold on/off and
 * the active-trace shadow for the OBW tab.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
    using Keysight.SA.Data;
    using Keysight.XFramework.Presentation;
    using Keysight.XFramework.Common;
    using Agilent.SA.Measurements;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Measurements.VSA;

    [ViewAttribute(typeof(LteObwWndView))]
    public class LteObwWndViewModel : DialogTablePageViewModel
    {
        public LteObwWndViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(LteObwWndViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // Values are included by name from the shared view data, so this page edits the same
            // parameters that other views of that data show.
            ValueUtils.IncludeValuesByName(this, ViewData, NameStringMeas.ObwVisible, LteUiNames.ObwPower,
                NameStringMeas.ObwThreshold, NameStringMeas.ObwThresholdOn, NameStringTraces.ActiveTraceShadowObwTabView);
        }
    }
}
