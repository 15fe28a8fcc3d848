using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.LTEA
{
    /// <summary>
    /// Radio tab of the LTE-A meas setup panel: link direction, intermod settings and eMTC
    /// analysis, the values that LteRadioViewData adds.
    /// </summary>
    [View(typeof(LteRadioView))]
    public class LteRadioViewModel : SettingsPanelViewModelEx
    {
        public LteRadioViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for the exact type, so a subclass can run its own Initialize
            // once its fields are set.
            if (GetType() == typeof(LteRadioViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // The intermod values exist only in the ACP, SEM and SPUR measurements.
            ValueUtils.IncludeValuesByName(this, ViewData, new string[]
            {
                "DemodLTELinkType",
                "Intermod",
                "InterferencePwrPresent",
                "InterferenceFreqOffset",
                "InterferenceSpan",
                "InterferenceOffsetSide",
                "InterferenceRegion",
                "DemodEMTCAnalysis"
            });

            Name.GetFunction = SoftpanelResources.Methods.Radio;
        }
    }
}
