/*
 * Builds the periodic timer trigger panel by collecting value names into a list and adding them in
 * one call to ValueUtils.IncludeValuesByName. Nothing is added unless the data contains the timer
 * period. The isTriggerTab flag chooses between trigger-tab values (delay, delay state,
 * acquisitions per trigger) and the gate frame sync holdoff values.
 */
using System.Collections.Generic;
using System.Linq;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(PeriodicTriggerPanelView))]
    internal class PeriodicTriggerPanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// True on the trigger tab. False swaps the delay and acquisition values for the holdoff
        /// values.
        /// </summary>
        private readonly bool _isTriggerTab;

        public PeriodicTriggerPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
                                         ServiceContext serviceContext, bool isTriggerTab = true)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            _isTriggerTab = isTriggerTab;
            // Skipped for subclasses, which run Initialize themselves after their own
            // construction.
            if (GetType() == typeof(PeriodicTriggerPanelViewModel))
                Initialize(viewData);
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();
            AddParameters(viewData);
        }

        private void AddParameters(IViewDataEx viewData)
        {
            var list = new List<string>();
            // The period gates the whole panel: without it the list stays empty and
            // IncludeValuesByName is never called.
            if (Data.Contains("Periodic Timer Period"))
            {
                list.Add("Periodic Timer Period");
                if (Data.Contains("Periodic Timer Offset MUI"))
                {
                    list.Add("Periodic Timer Offset MUI");
                }
                // ResetOffsetDisplay is listed without a Data check, right after the offset.
                list.Add("ResetOffsetDisplay");

                if (Data.Contains("Periodic Timer Sync Source"))
                    list.Add("Periodic Timer Sync Source");

                if (_isTriggerTab && Data.Contains("Periodic Timer Trigger Delay"))
                {
                    list.Add("Periodic Timer Trigger Delay");
                    // The delay mark is added directly rather than through the list, and only when
                    // the delay itself is present.
                    GenericTriggerPanelViewModel.AddTriggerDelayMark(this, viewData);
                }
                if (_isTriggerTab && Data.Contains("Periodic Timer Trigger Delay State"))
                {
                    list.Add("Periodic Timer Trigger Delay State");
                }

                // The holdoff values appear only off the trigger tab, the reverse of the delay
                // values above.
                if (!_isTriggerTab && Data.Contains("GateFrameSyncHoldoff"))
                {
                    list.Add("GateFrameSyncHoldoff");
                }

                if (!_isTriggerTab && Data.Contains("GateFrameSyncHoldoffState"))
                {
                    list.Add("GateFrameSyncHoldoffState");
                }

                // TotalTime is listed with AcqPerTrigger and depends only on the latter being in
                // Data.
                if (_isTriggerTab && Data.Contains("PeriodicTimerTriggerAcqPerTrigger"))
                {
                    list.Add("PeriodicTimerTriggerAcqPerTrigger");
                    list.Add("PeriodicTimerTriggerTotalTime");
                }

                // The diagram is listed unconditionally and always comes last.
                list.Add("TriggerSettingsDiagram");
                ValueUtils.IncludeValuesByName(this, viewData, list);
            }
        }
    }
}
