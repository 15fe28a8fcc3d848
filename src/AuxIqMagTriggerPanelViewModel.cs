/*
 * Builds a trigger settings panel that first takes all the generic trigger panel values and then
 * adds the "BBIQ Aux Mag Trigger CF" and "BBIQ Aux Mag Trigger BW" values when the panel data
 * lists them.
 */
using System.Collections.Generic;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(AuxIqMagTriggerPanelView))]
    internal class AuxIqMagTriggerPanelViewModel : GenericTriggerPanelViewModel
    {
        public AuxIqMagTriggerPanelViewModel(IViewDataEx viewData, Dictionary<string, string> addOnly,
                                             IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, addOnly, parent, viewLocator, serviceContext)
        {
            // The base constructor skips its own Initialize because the runtime type is not
            // exactly the base class. This check likewise leaves initialization to any further
            // subclass, so the setup runs only once.
            if (GetType() == typeof(AuxIqMagTriggerPanelViewModel))
                Initialize(viewData,addOnly);
        }

        protected void Initialize(IViewDataEx viewData, Dictionary<string, string> addOnly)
        {
            // The generic setup runs first, so the addOnly values and the trigger delay mark come
            // before the two values below.
            base.Initialize(viewData, addOnly);
            AddParameters(viewData);
        }

        private void AddParameters(IViewDataEx viewData)
        {
            // Each value is added only when Data contains its name. A missing name adds nothing.
            if (Data.Contains("BBIQ Aux Mag Trigger CF"))
                AddValue(viewData.Values["BBIQ Aux Mag Trigger CF"]);
            if (Data.Contains("BBIQ Aux Mag Trigger BW"))
                AddValue(viewData.Values["BBIQ Aux Mag Trigger BW"]);
        }
    }
}
