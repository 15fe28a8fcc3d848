/*
 * Builds the TV trigger panel by appending the trigger line, field and standard values, each only
 * if the panel data contains it, followed by the trigger settings diagram. Entries go straight
 * into Values from the ViewData property.
 */
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(TvTriggerPanelView))]
    internal class TvTriggerPanelViewModel : SettingsPanelViewModelEx
    {
        public TvTriggerPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Subclasses skip this and call Initialize themselves, so the values are added once.
            if (GetType() == typeof(TvTriggerPanelViewModel))
                Initialize(viewData);
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();
            AddParameters();
        }

        private void AddParameters()
        {
            if (Data.Contains("TV Trigger Line"))
                Values.Add(ViewData.Values["TV Trigger Line"]);

            if (Data.Contains("TV Trigger Field"))
                Values.Add(ViewData.Values["TV Trigger Field"]);

            if (Data.Contains("TV Trigger Standard"))
                Values.Add(ViewData.Values["TV Trigger Standard"]);

            // Appended without a Data check, so the diagram always ends the list.
            Values.Add(ViewData.Values["TriggerSettingsDiagram"]);
        }
    }
}
