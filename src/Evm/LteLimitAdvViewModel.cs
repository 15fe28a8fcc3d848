/*
 * Builds the advanced limit setup dialog page for the LTE measurement. It sets the page title,
 * adds a spectrum flatness mask label and a touch-setting text, and pulls in the channel condition
 * and the uplink center, low and high frequency parameters from the view data.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.Controls;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Evm
{
    [View(typeof(LteLimitAdvView))]
    public class LteLimitAdvViewModel : LteSimplexDialogPageBase
    {
        public LteLimitAdvViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type, leaving derived pages to run their
            // own setup.
            if (this.GetType() == typeof(LteLimitAdvViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            this.Name.GetFunction = () => SoftpanelResources.Methods.AdvancedLimitSetupTitle();

            var spectrumFlatnessMask = new LocalLabel("SpectrumFlatnessMask") { LabelFunc = () => SoftpanelResources.Methods.SpectrumFlatnessMask() };
            this.AddValue(spectrumFlatnessMask);
            // The touch-setting text is read once here, unlike the label above, whose text is
            // re-evaluated through LabelFunc.
            var touchSetting = new LocalStringValue("TouchSetting") { Value = SoftpanelResources.Methods.TouchSetting() };
            this.AddValue(touchSetting);
            this.IncludeValuesByName(this.ViewData,
                DemodLTEParamDefinitions.DemodLTEChannelCondition,
                DemodLTEParamDefinitions.DemodLTEFreqULCenter,
                DemodLTEParamDefinitions.DemodLTEFreqULLow,
                DemodLTEParamDefinitions.DemodLTEFreqULHigh);
        }
    }
}
