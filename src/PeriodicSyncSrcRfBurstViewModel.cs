/*
 * Builds the RF burst panel used when the periodic timer syncs to an RF burst, on top of the RF
 * burst trigger panel base. The optional settings come from a string list in the view data's misc
 * items under PeriodicRfBurstItems. Absolute level, relative level, delay and slope are each added
 * only when named there. The trigger settings action is added last in every case.
 */
using System.Collections.Generic;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(RfBurstTriggerPanelView))]
    class PeriodicSyncSrcRfBurstViewModel : RfBurstTriggerPanelViewModel
    {
        public PeriodicSyncSrcRfBurstViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext, true)
        {
            if (GetType() == typeof (PeriodicSyncSrcRfBurstViewModel))
                Initialize(viewData);
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();
            List<string> periodicRfBurstItems = null;
            var valuesInfo = viewData.ValuesInfo;
            // A missing key, or an entry that is not a List<string>, leaves the list null, so only
            // the trigger settings action is added.
            if (valuesInfo.MiscItems.ContainsKey("PeriodicRfBurstItems"))
            {
                periodicRfBurstItems = valuesInfo.MiscItems["PeriodicRfBurstItems"] as List<string>;
            }
            if (periodicRfBurstItems != null && periodicRfBurstItems.Contains("PeriodicRfBurstAbsoluteTrigLevel"))
            {
                AddAbsoluteTriggerLevel(viewData);
            }
            if (periodicRfBurstItems != null && periodicRfBurstItems.Contains("PeriodicRfBurstRelativeTrigLevel"))
            {
                AddRelativeTriggerLevel(viewData);
            }
            if (periodicRfBurstItems != null && periodicRfBurstItems.Contains("PeriodicRfBurstTrigDelay"))
            {
                AddTriggerDelay(viewData);
            }
            if (periodicRfBurstItems != null && periodicRfBurstItems.Contains("PeriodicRfBurstTrigSlope"))
            {
                AddTriggerSlope(viewData);
            }
            AddTriggerSettingsAction(viewData);
        }
    }
}
