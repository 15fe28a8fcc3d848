/*
 * Display view panel that refreshes its view names whenever the WLANRadioStd parameter in the data
 * changes.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.WlanEvm
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System;

    internal class EvmDisplayViewPanelViewModel : DisplayViewPanelViewModel
    {
        public EvmDisplayViewPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext) : base(viewData, parent, locator, serviceContext)
        {
            // Initialize runs only for the exact type, leaving a derived class to call it.
            if (GetType() == typeof(EvmDisplayViewPanelViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // The dependency value watches WLANRadioStd and calls OnRadioStdChanged on each
            // change.
            base.AddValue(new DependencyValue(base.Data, "WLANRadioStd", new object[] { "WLANRadioStd" }) { ChangedAction = new Action(this.OnRadioStdChanged) });
        }

        private void OnRadioStdChanged()
        {
            base.UpdateViewNames();
        }
    }
}
