/*
 * Builds the frequency hardkey panel. It sets the panel's header name to the frequency resource
 * and adds one frequency settings panel as a child, named from the settings resource and created
 * under a child locator "Settings".
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    /// <summary>
    /// Hardkey Panel for Frequency Settings.
    /// </summary>
    /// <seealso cref="Keysight.XFramework.Presentation.HardkeyPanelViewModel" />
    internal class FrequencyHardkeyPanelViewModel : HardkeyPanelViewModelEx
    {
        public FrequencyHardkeyPanelViewModel(IViewDataEx freqViewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(freqViewData, parent, viewLocator, serviceContext)
        {
            // Only an object of exactly this type runs Initialize here, so a derived type skips
            // it. Initialize runs before the settings child is created.
            if (GetType() == typeof(FrequencyHardkeyPanelViewModel))
            {
                Initialize();
            }

            var settings = new FrequencyPanelViewModel(freqViewData, this, ViewLocator.CreateChild("Settings"), ServiceContext);
            settings.Name.GetFunction = () => SoftpanelResources.Methods.Settings;
            AddChild(settings, true, false);
        }

        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = () => SoftpanelResources.Frequency;
        }
    }
}
