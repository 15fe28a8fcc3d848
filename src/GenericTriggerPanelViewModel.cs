/*
 * Builds a trigger panel whose values are picked by the addOnly map. Each key is the name the
 * value is added under, and each map value is the viewData name it is looked up by. After those,
 * AddTriggerDelayMark adds the XAxisRelativeToTriggerUi value. Other trigger panels also call it
 * directly to get the same mark.
 */
using System.Collections.Generic;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(GenericTriggerPanelView))]
    internal class GenericTriggerPanelViewModel : SettingsPanelViewModelEx
    {
        public GenericTriggerPanelViewModel(IViewDataEx viewData, Dictionary<string, string> addOnly,
                                            IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only an exact GenericTriggerPanelViewModel initializes here. Subclasses call
            // Initialize from their own constructor.
            if (GetType() == typeof(GenericTriggerPanelViewModel))
                Initialize(viewData, addOnly);
        }

        protected void Initialize(IViewDataEx viewData, Dictionary<string, string> addOnly)
        {
            base.Initialize();
            foreach(var keyValue in addOnly)
            {
                var viewValueData = viewData.Values[keyValue.Value];
                // Entries whose lookup returns null are skipped instead of being added.
                if (viewValueData != null)
                {
                    AddValue(keyValue.Key, viewData.Values[keyValue.Value]);
                }
            }

            AddTriggerDelayMark(this, viewData, addOnly);
        }

        public static void AddTriggerDelayMark(ViewModelBase vm, IViewDataEx viewData, Dictionary<string, string> addOnly = null)
        {
            // With a null addOnly the mark is always wanted. With a map, the map needs a
            // TriggerDelay key. For example, a map holding only a level entry adds no mark.
            if (addOnly != null && !addOnly.ContainsKey("TriggerDelay"))
                return;

            // The mark is added only if viewData actually holds it.
            var XAxisRelativeToTriggerUi = viewData.Values["XAxisRelativeToTriggerUi"];
            if (XAxisRelativeToTriggerUi != null)
                vm.AddValue("XAxisRelativeToTriggerUi", XAxisRelativeToTriggerUi);
        }
    }
}
