/*
 * Backs the signal path panel, including from the view data only the named preselector, internal
 * preamp, scan-range, microwave path and image protection values. As in the other amplitude
 * panels, the constructor calls Initialize only for this exact type. Initialize runs the base
 * setup before it includes the values.
 */
using Keysight.SA.Data;

using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(AmplitudeSignalPathView))]
    internal class AmplitudeSignalPathViewModel : SettingsPanelViewModelEx
    {
        public AmplitudeSignalPathViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(AmplitudeSignalPathViewModel))
            {
                Initialize(viewData);
            }
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();

            // Each setting is listed beside its auto, state or scan companion value, and spaced
            // names are used exactly as written.
            ValueUtils.IncludeValuesByName(this, viewData, 
                new string[]
                    {
                        "PreselectorCenter",
                        "PreselectorAdjust",

                        "InternalPreampBand",
                        "InternalPreamp",

                        "Current Scan Range",
                        "InternalPreampBandScan",
                        "InternalPreampScan",

                        "MicrowavePathControl",
                        "Microwave Path Control Auto",

                        "ImageProtect",
                        "ImageProtectState"
                    });
        }
    }
}
