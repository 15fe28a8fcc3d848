/*
 * Builds the Frequency hardkey panel: after the base setup it adds one frequency settings panel as
 * a child, under a child locator named Frequency, and takes the panel's displayed name from the
 * Frequency resource string.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    internal class FrequencyHardkeyPanelViewModel : HardkeyPanelViewModelEx
    {
        public FrequencyHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when the object is exactly this type, so a derived class
            // must call it itself.
            if (base.GetType() == typeof(FrequencyHardkeyPanelViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            FrequencySettingsPanelViewModel frequency = new FrequencySettingsPanelViewModel(base.ViewData, this, base.ViewLocator.CreateChild("Frequency", LocatorTokenFlags.None), base.ServiceContext);
            base.AddChild(frequency, true, false);
            base.Name.GetFunction = new Func<string>(SoftpanelResources.Methods.Frequency);
        }
    }
}
