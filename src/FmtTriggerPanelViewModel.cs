/*
 * Builds the frequency-mask trigger panel. When the data reports that frequency mask triggering is
 * available, it includes the mask trigger criteria, mask, delay, acquisition, time-qualified
 * trigger values and settings diagram, then adds the trigger delay mark.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(FmtTriggerPanelView))]
    class FmtTriggerPanelViewModel : SettingsPanelViewModelEx
    {
        public FmtTriggerPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, 
            ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof (FmtTriggerPanelViewModel))
                Initialize(viewData);
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();
            AddParameters(viewData);
        }

        void AddParameters(IViewDataEx viewData)
        {
            // Without this flag in Data, none of the values below are added and no delay mark is
            // set up, leaving the panel empty of trigger settings.
            if (Data.Contains("Freq Mask Trigger Available"))
            {
                ValueUtils.IncludeValuesByName(this, viewData,
                                               "FmtTriggerCriteria", "FmtTriggerMask", "FmtTriggerDelay",
                                               "FmtTriggerDelayState", "FmtAcqPerTrigger", "FmtTotalTime",
                                               "FmtTqtTimeDuration1", "FmtTqtTimeDuration2", "FmtTqtCriteria",
                                               "TriggerSettingsDiagram");
                GenericTriggerPanelViewModel.AddTriggerDelayMark(this, viewData, null);
            }
        }
    }
}
