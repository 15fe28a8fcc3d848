/*
 * Extends the shared measurement-setup settings with two custom OFDM controls, IF gain and phase
 * noise optimization. The constructor adds them in that order, after the base constructor has run.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.CustomOfdm
{
    public class CustomOfdmMeasSetupSettingsViewData : MeasSetupSettingsViewData
    {
        public CustomOfdmMeasSetupSettingsViewData(IMeasurementEx meas, ValuesInfo info,ServiceContext context) : base(meas,info,context)
        {
            AddIfGain();

            AddPhaseNoiseOpt();
        }

        private void AddIfGain()
        {
            // The auto toggle and the gain value are skipped together when IFGainAuto is excluded,
            // so neither appears without the other.
            if (!ValuesInfo.ExcludeKeys.Contains("IFGainAuto"))
            {
                var ifGainAutoCtrl = new BooleanParamValue(Data, "IFGainAuto")
                {
                    InitLabelType = BoolLabelType.LeftLabel,
                    LabelFunc = SoftpanelResources.Methods.IfGain
                };
                AddValue(ifGainAutoCtrl);

                AddValue(MeasSetupUtils.GetIFGainValue(Data));
            }
            
        }

        private void AddPhaseNoiseOpt()
        {
            // The helper builds the entry list for the enum control from Data. The control itself
            // is bound to the Phase Noise Opt parameter.
            PhaseNoiseOptimizationUtils phaseNoiseOptimizationUtils = new PhaseNoiseOptimizationUtils(Data);
            var pnOpt = new EnumParamValue(Data, "Phase Noise Opt",
                                           phaseNoiseOptimizationUtils.ConstructPhaseNoiseOptimizationEntries(Data))
                            {
                                LabelFunc = SoftpanelResources.Methods.PhaseNoiseOptimization
                            };
            AddValue(pnOpt);

        }
    }
}
