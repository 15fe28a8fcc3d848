/*
 * Generic form of the frequency hardkey panel whose settings child is a standard settings panel
 * typed by viewType. It declares no Initialize of its own, so the call below runs the base one.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    /// <summary>
    /// Hardkey Panel for Frequency Settings.
    /// </summary>
    /// <seealso cref="Keysight.XFramework.Presentation.HardkeyPanelViewModel" />
    internal class FrequencyHardkeyPanelViewModel<viewType> : HardkeyPanelViewModelEx where viewType : Keysight.XFramework.Controls.View
    {
        public FrequencyHardkeyPanelViewModel(IViewDataEx freqViewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(freqViewData, parent, viewLocator, serviceContext)
        {
            // The exact-type check gates only Initialize. The header name set at the end of the
            // constructor applies to derived types too, and because it is set after Initialize,
            // nothing in Initialize overwrites it.
            if (GetType() == typeof(FrequencyHardkeyPanelViewModel<viewType>))
            {
                Initialize();
            }

            var settings = new StdSettingsPanelViewModel<viewType>(freqViewData, this, ViewLocator.CreateChild("Settings"), ServiceContext);
            settings.Name.GetFunction = () => SoftpanelResources.Methods.Settings;
            AddChild(settings, true, false);

            // Set the string of the hardkey panel header
            Name.GetFunction = () => SoftpanelResources.Frequency;
        }
    }
}
