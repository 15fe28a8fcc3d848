/*
 * Builds the level trigger panel from the video trigger level, delay and delay state, the
 * time-qualified trigger durations and criteria, the acquisition count, total time and settings
 * diagram, then adds the trigger delay mark. Unlike the frequency-mask panel, these values are
 * added without any availability check.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(LevelTriggerPanelView))]
    class LevelTriggerPanelViewModel : SettingsPanelViewModelEx
    {
        public LevelTriggerPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof (LevelTriggerPanelViewModel))
                Initialize(viewData);
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();
            AddParameters(viewData);
        }

        void AddParameters(IViewDataEx viewData)
        {
            ValueUtils.IncludeValuesByName(this, viewData, "Video Trigger Level", "Video Trigger Delay",
                    "Video Trigger Delay State", "LevTqtTimeDuration1", "LevTqtTimeDuration2", "LevTqtCriteria",
                    "VideoTriggerAcqPerTrigger", "VideoTriggerTotalTime",
                    "TriggerSettingsDiagram");
            GenericTriggerPanelViewModel.AddTriggerDelayMark(this, viewData, null);
        }
    }
}
