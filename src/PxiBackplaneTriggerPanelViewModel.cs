/*
 * Builds the PXI backplane trigger panel by appending the trigger line, delay, delay state and
 * slope values in that order, each only when the panel data contains it, and then the trigger
 * settings diagram. Entries go straight into Values and are read from the ViewData property, not
 * from the constructor argument.
 */
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(PxiBackplaneTriggerPanelView))]
    internal class PxiBackplaneTriggerPanelViewModel : SettingsPanelViewModelEx
    {
        public PxiBackplaneTriggerPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
                                                 ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Subclasses skip this and call Initialize themselves, so the values are added once.
            if (GetType() == typeof(PxiBackplaneTriggerPanelViewModel))
                Initialize(viewData);
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();
            AddParameters();
        }

        private void AddParameters()
        {
            // Each check is independent. For example, a delay state can appear without a delay.
            if (Data.Contains("Pxi Backplane Trigger Line"))
                Values.Add(ViewData.Values["Pxi Backplane Trigger Line"]);
            if (Data.Contains("Pxi Backplane Trigger Delay"))
                Values.Add(ViewData.Values["Pxi Backplane Trigger Delay"]);
            if (Data.Contains("Pxi Backplane Trigger Delay State"))
                Values.Add(ViewData.Values["Pxi Backplane Trigger Delay State"]);
            if (Data.Contains("Pxi Backplane Trigger Slope"))
                Values.Add(ViewData.Values["Pxi Backplane Trigger Slope"]);

            // The diagram has no Data check and is always appended last.
            Values.Add(ViewData.Values["TriggerSettingsDiagram"]);
        }
    }
}
