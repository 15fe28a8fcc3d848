using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.LTEA
{
    /// <summary>
    /// Meas Standard tab of the LTE-A meas setup panel: preset to standard and the predefined
    /// parameters, the values that LteMeasStandardViewData adds.
    /// </summary>
    [View(typeof(LteMeasStandardView))]
    public class LteMeasStandardViewModel : SettingsPanelViewModelEx
    {
        public LteMeasStandardViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for the exact type, so a subclass can run its own Initialize
            // once its fields are set.
            if (GetType() == typeof(LteMeasStandardViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // Which of these exist depends on the duplex mode, the measurement and the NB-IoT
            // licence (see LteMeasStandardViewData).
            ValueUtils.IncludeValuesByName(this, ViewData, new string[]
            {
                "PresetToStandard",
                "ModeLTEPresetToStandardState",
                "NbIotSubCarrierSpacing",
                "PresetToUlDlConfig",
                "PresetToDwGPUpLenConfig",
                "PredefinedParametersTitle",
                "TddConfigRelativeToComponentCarrier",
                "LTEPowerMeasureInterval",
                "PredefCpLengthMode",
                "AnalysisSlot",
                "PredefPRACHFormat"
            });

            Name.GetFunction = () => SoftpanelResources.MeasStandard;
        }
    }
}
