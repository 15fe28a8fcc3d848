/*
 * Configures the Meas Setup hardkey panel for the complex spectrum measurement. ConfigureTabs
 * fills TabList with five tabs, each keyed by a tab name and mapped to the view model type that
 * builds that tab. Initialize runs the base setup and then sets the panel title from the
 * resources. As with the sibling view models, Initialize is called from the constructor only when
 * the runtime type is exactly this class. CreateKeys builds a ValuesInfo that maps DigitalIfBw to
 * the SPEC_Pre-FFT BW parameter.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Xsa.Presentation;
using System.Collections.Generic;
using System.Collections.Specialized;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.ComplexSpectrum
{
    class MeasSetupHardkeyPanelViewModel : Xsa.Presentation.MeasSetupHardkeyPanelViewModel
    {
        public MeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
                                 ServiceContext serviceContent)
            : base( viewData, parent, viewLocator, serviceContent)
        {
            if (GetType() == typeof(MeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }

        }

        protected void Initialize()
        {
            base.Initialize();


            var valuesInfo = CreateKeys();
            Name.GetFunction= () =>SoftpanelResources.MeasSetupTitle;
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // OrderedDictionary keeps insertion order, so the tabs appear in the order listed
            // here: Settings, Filter, Fft, IF Path, Advanced.
            TabList = new OrderedDictionary
                       {
                           {"Settings", typeof (MeasSetupSettingsPanelViewModel)},
                           {"Filter", typeof (FilterSettingsPanelViewModel)},
                           {"Fft", typeof (FftSettingsPanelViewModel)},
                           {"IF Path", typeof (IFPathViewModel)},
                           {"Advanced", typeof (AdvancedSettingsPanelViewModel)}
                       };
        }

        private ValuesInfo CreateKeys()
        {
            var valuesInfo = new ValuesInfo();
            valuesInfo.KeyMap.Add("DigitalIfBw", "SPEC_Pre-FFT BW");

            return valuesInfo;
        }
    }
}
