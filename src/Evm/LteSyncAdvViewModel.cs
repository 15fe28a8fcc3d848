/*
 * Builds the LTE advanced synchronization dialog page. It sets the title and adds a frequency and
 * time estimation heading and a touch-setting text. It also includes from the view data the cyclic
 * prefix length mode and its auto setting, the multicarrier filter, opposite-direction presence,
 * mirror spectrum, extended frequency lock range, time scale factor and narrower NB-IoT filter
 * stop band parameters.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation.Controls;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.Evm
{
    [View(typeof(LteSyncAdvView))]
    public class LteSyncAdvViewModel : DialogPageViewModelEx
    {
        public LteSyncAdvViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type, so a subclass can finish constructing
            // and then initialize itself.
            if (this.GetType() == typeof(LteSyncAdvViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // The title is resolved through GetFunction each time it is read rather than fixed at
            // setup.
            this.Name.GetFunction = () => SoftpanelResources.Methods.AdvancedSynchronizationTitle();

            //Synchronization
            var freqTimeEstTitle = new LocalLabel("FrequencyTimeEstimationTitle") { LabelFunc = () => SoftpanelResources.Methods.FrequencyTimeEstimationTitle() };
            this.AddValue(freqTimeEstTitle);
            var touchSetting = new LocalStringValue("TouchSetting") { Value = SoftpanelResources.Methods.TouchSetting() };
            this.AddValue(touchSetting);
            this.IncludeValuesByName(this.ViewData,
                DemodLTEParamDefinitions.DemodLTECpLengthMode,
                DemodLTEParamDefinitions.CpLengthModeAutoLocal,
                DemodLTEParamDefinitions.DemodLTEUseMulticarrierFilter,
                DemodLTEParamDefinitions.DemodLTEOppDirectionPresent,
                DemodLTEParamDefinitions.ModeDemodLTEMirrorSpectrumArray,
                DemodLTEParamDefinitions.DemodLTEExtendFreqLockRange,
                DemodLTEParamDefinitions.DemodLTETimeScaleFactor,
                DemodLTEParamDefinitions.DemodNBIoT_NarrowerFilterStopBand);
        }
    }
}
