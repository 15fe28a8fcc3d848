/*
 * Builds the RF burst trigger panel from a fixed sequence of helpers. Each helper adds one group
 * of values when the panel data contains them. The isTriggerTab flag drops the level type,
 * relative level and delay groups. A non-trigger tab therefore keeps the absolute level, slope,
 * zero span delay compensation, diagram and acquisition values. The helpers are protected and can
 * be called from derived panels.
 */
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(RfBurstTriggerPanelView))]
    internal class RfBurstTriggerPanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// True on the trigger tab. False leaves out the level type, relative level and delay
        /// values.
        /// </summary>
        private readonly bool _isTriggerTab;

        public RfBurstTriggerPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
                                            ServiceContext serviceContext, bool isTriggerTab = true)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            _isTriggerTab = isTriggerTab;
            // Subclasses skip this and run Initialize themselves, which avoids adding the values
            // twice.
            if (GetType() == typeof (RfBurstTriggerPanelViewModel))
                Initialize(viewData);
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();
            AddParameters(viewData);
        }

        /// <summary>
        /// Only forwards to the base disposal.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            base.Dispose(isDisposing);
        }

        private void AddParameters(IViewDataEx viewData)
        {
            // Call order sets display order: level type, absolute level, relative level, delay,
            // slope, zero span compensation, diagram, then acquisitions per trigger.
            if (_isTriggerTab)
                AddTriggerLevel(viewData);

            // The absolute level is added on both tabs.
            AddAbsoluteTriggerLevel(viewData);

            if (_isTriggerTab)
                AddRelativeTriggerLevel(viewData);

            if (_isTriggerTab)
                AddTriggerDelay(viewData);

            AddTriggerSlope(viewData);
            AddZeroSpanDelayComp(viewData);
            AddTriggerSettingsAction(viewData);
            AddAcqPerTrigger(viewData);
        }

        protected void AddAcqPerTrigger(IViewDataEx viewData)
        {
            // TotalTime is added together with AcqPerTrigger and has no Data check of its own.
            if (Data.Contains("RFBurstTriggerAcqPerTrigger"))
            {
                AddValue(viewData.Values["RFBurstTriggerAcqPerTrigger"]);
                AddValue(viewData.Values["RFBurstTriggerTotalTime"]);
            }
        }

        protected void AddTriggerSettingsAction(IViewDataEx viewData)
        {
            // Added with no Data check, so the diagram appears on every tab.
            AddValue(viewData.Values["TriggerSettingsDiagram"]);
        }

        protected void AddTriggerLevel(IViewDataEx viewData)
        {
            if (Data.Contains("RFBurst Trigger Level Type"))
                AddValue(ViewData.Values["RFBurst Trigger Level Type"]);
        }

        protected void AddAbsoluteTriggerLevel(IViewDataEx viewData)
        {
            if (Data.Contains("RFBurst Trigger Level Abs"))
                AddValue(viewData.Values["RFBurst Trigger Level Abs"]);
        }

        protected void AddRelativeTriggerLevel(IViewDataEx viewData)
        {
            if (Data.Contains("RFBurst Trigger Level Rel"))
                AddValue(viewData.Values["RFBurst Trigger Level Rel"]);
        }

        protected void AddTriggerDelay(IViewDataEx viewData)
        {
            if (Data.Contains("RFBurst Trigger Delay"))
            {
                AddValue(viewData.Values["RFBurst Trigger Delay"]);
                // Passing null skips the TriggerDelay key check, so the mark is added whenever the
                // delay value is.
                GenericTriggerPanelViewModel.AddTriggerDelayMark(this, viewData, null);
            }

            // The delay state is checked separately and can appear without the delay value.
            if (Data.Contains("RFBurst Trigger Delay State"))
            {
                AddValue(viewData.Values["RFBurst Trigger Delay State"]);
            }
        }

        protected void AddTriggerSlope(IViewDataEx viewData)
        {
            if (Data.Contains("RFBurst Trigger Slope"))
                AddValue(viewData.Values["RFBurst Trigger Slope"]);
        }

        protected void AddZeroSpanDelayComp(IViewDataEx viewData)
        {
            // Only this group also checks for a null lookup, so a name listed in Data but absent
            // from viewData adds nothing.
            if (Data.Contains("RFBurst Trigger Zero Span Delay Comp") && (viewData.Values["RFBurst Trigger Zero Span Delay Comp"] != null))
                AddValue(viewData.Values["RFBurst Trigger Zero Span Delay Comp"]);
        }
    }
}
