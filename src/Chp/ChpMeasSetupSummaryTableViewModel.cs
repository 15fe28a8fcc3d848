/*
 * Builds the channel power setup summary dialog page. Four helper groups add the averaging, global
 * center frequency, phase noise optimization and noise correction values with their own labels,
 * and each records its key in a shared exclude list. ValueUtils.AddAllValuesExcept then adds the
 * remaining view-data values, skipping those keys. The helpers must run before that call, because
 * the list is only complete afterwards. Visibility is read from the FieldVisible value once the
 * page is filled.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument.Shared;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements;
using System.Collections.Generic;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Chp
{
    [View(typeof(ChpMeasSetupSummaryTableView))]
    public class ChpMeasSetupSummaryTableViewModel : DialogPageViewModelEx
    {
        public bool IsVisible { get; private set; }

        public ChpMeasSetupSummaryTableViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            Initialize();
            
            var excludeKeys = new List<string>();

            AddAverage(excludeKeys);
            AddUseGlobalCenterFrequency(excludeKeys);
            AddPhaseNoiseOptimization(excludeKeys);
            AddNoiseFloorExtensions(excludeKeys);
            
            // The collected keys are passed as exclusions, so the values already added above with
            // custom labels are left out of this generic pass.
            ValueUtils.AddAllValuesExcept(this, ViewData, excludeKeys);

            Name.GetFunction = () => SoftpanelResources.MeasSetupSummaryTableTitle;

            // Read once, at construction. The cast requires FieldVisible to hold a LocalBoolValue,
            // and nothing else here sets IsVisible.
            IsVisible = ((LocalBoolValue)(Values["FieldVisible"])).Value;
        }

        private void AddAverage(List<string> excludeKeys)
        {
            AddAverageNumber(excludeKeys);
            AddAverageMode(excludeKeys);
        }

        private void AddAverageNumber(List<string> excludeKeys)
        {
            // Each helper records its key before adding its value, so the exclusion holds even if
            // a later step fails.
            excludeKeys.Add("Average Number");
            var averageCount = ViewData.SafeGetCopy<NumericParamValue>("Average Number");
            averageCount.LabelFunc = SoftpanelResources.Methods.AverageNumber1;
            AddValue(averageCount);
        }

        private void AddAverageMode(List<string> excludeKeys)
        {
            excludeKeys.Add("Average Mode");
            var averageMode = ViewData.SafeGetCopy<EnumParamValue>("Average Mode");
            averageMode.LabelFunc = SoftpanelResources.Methods.AvgMode;
            AddValue(averageMode);
        }

        private void AddUseGlobalCenterFrequency(List<string> excludeKeys)
        {
            excludeKeys.Add("UseGlobalCF");
            var useGlobalCenterFrequency = ViewData.SafeGetCopy<BooleanParamValue>("UseGlobalCF");
            useGlobalCenterFrequency.LabelFunc = SoftpanelResources.Methods.GlobalCF;
            AddValue(useGlobalCenterFrequency);
        }

        private void AddPhaseNoiseOptimization(List<string> excludeKeys)
        {
            excludeKeys.Add("Phase Noise Opt");
            // Unlike the other entries, this value is not taken from ViewData. It is built new on
            // Data, with entries from PhaseNoiseOptimizationUtils, and its visibility follows
            // LOModeUtilities.PhaseNoiseOptimizationIsAvailable.
            var phaseNoiseUtils = new PhaseNoiseOptimizationUtils(base.Data);
            var pnOptValue = new EnumParamValue(Data, "Phase Noise Opt",
                phaseNoiseUtils.ConstructPhaseNoiseOptimizationEntries(Data), null);
            pnOptValue.LabelFunc = SoftpanelResources.Methods.PhaseNoiseOpt;
            pnOptValue.IsVisible = LOModeUtilities.PhaseNoiseOptimizationIsAvailable;
            AddValue(pnOptValue);
        }

        private void AddNoiseFloorExtensions(List<string> excludeKeys)
        {
            excludeKeys.Add("NoiseCorrections");
            var noiseCorrections = ViewData.SafeGetCopy<EnumParamValue>("NoiseCorrections");
            noiseCorrections.LabelFunc = SoftpanelResources.Methods.NFE;
            AddValue(noiseCorrections);
        }
    }
}
