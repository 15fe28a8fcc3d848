/*
 * Two tab panels for spectral flatness Meas Setup. Advanced shows the phase noise optimization, IF
 * gain, mirror spectrum and LO dither values; Limits shows the four section limit values. Both
 * select their values by name from the shared meas setup view data, and the hardkey panel lists
 * both as tabs.
 */
using Agilent.SA.Measurements.SpectralFlatness;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Windows;
using Agilent.SA.Types;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpectralFlatness
{
    [View(typeof(SpectralFlatnessAdvancedPanelView))]
    public class SpectralFlatnessAdvancedPanelViewModel : SettingsPanelViewModelEx
    {
        public SpectralFlatnessAdvancedPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(SpectralFlatnessAdvancedPanelViewModel))
            {
                Initialize();
            }
            // The title is set outside the type check, so a subclass that defers Initialize still
            // gets it.
            Name.GetFunction = SoftpanelResources.Methods.Advanced;
        }

        protected void Initialize()
        {
            base.Initialize();
            // Literal names are mixed with NameStrings constants, and each literal must equal the
            // name its value was registered under in the view data.
            ValueUtils.IncludeValuesByName(this, ViewData, new[] { "Phase Noise Opt", "Phase Noise Opt Auto", "IFGain", "IFGainAuto", NameStrings.MirrorSpectrum, "LoDither" });
        }
    }

    [View(typeof(SpectralFlatnessLimitsPanelView))]
    public class SpectralFlatnessLimitsPanelViewModel : SettingsPanelViewModelEx
    {
        public SpectralFlatnessLimitsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(SpectralFlatnessLimitsPanelViewModel))
            {
                Initialize();
            }
            // As in the Advanced panel, the title does not depend on whether Initialize has run
            // yet.
            Name.GetFunction = SoftpanelResources.Methods.Limits;
        }

        protected void Initialize()
        {
            base.Initialize();
            ValueUtils.IncludeValuesByName(this, ViewData, new[] { NameStrings.UpperLimitA, NameStrings.LowerLimitA, NameStrings.UpperLimitB, NameStrings.LowerLimitB });
        }
    }
}
