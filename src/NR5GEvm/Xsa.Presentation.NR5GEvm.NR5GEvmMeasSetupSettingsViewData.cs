namespace Xsa.Presentation.NR5GEvm
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Instrument.Shared;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System;

    /// <summary>
    /// Class for NR measurement Setup Settings Data
    /// </summary>
    public class NR5GEvmMeasSetupSettingsViewData : MeasSetupSettingsViewData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NR5GEvmMeasSetupSettingsViewData"/> class.
        /// </summary>
        /// <param name="meas">IMeasurementEx parameter.</param>
        /// <param name="info">ValuesInfo parameter.</param>
        /// <param name="context">ServiceContext parameter.</param>
        public NR5GEvmMeasSetupSettingsViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
        {
            // IF gain is added before phase noise optimization, so its settings come first in the
            // settings list.
            this.AddIfGain();
            #region PhaseNoiseOpt
            this.AddPhaseNoiseOpt();
            #endregion PhaseNoiseOpt
        }

        /// <summary>
        /// This method is to integrate IFGain into this module
        /// </summary>
        private void AddIfGain()
        {
            // if key is not avaliable in kernel.xml then dont show it ...
            if (base.ValuesInfo.ExcludeKeys.Contains("IFGainAuto"))
            {
                // When the auto key is excluded, the manual IF gain value is skipped too, since it
                // is only added together with the auto switch.
                return;
            }
            // The switch starts with Off/Auto labels and uses Off/On for its label type otherwise.
            this.AddValue(new BooleanParamValue(this.Data, "IFGainAuto", null, BoolLabelType.OffOn)
            {
                InitLabelType = BoolLabelType.OffAuto,
                LabelFunc = SoftpanelResources.Methods.IfGain
            });

            // The IF gain value itself comes from the shared measurement setup helper, so it stays
            // the same across measurements that use it.
            this.AddValue(MeasSetupUtils.GetIFGainValue(this.Data));
        }

        /// <summary>
        /// This method is to integrate Phase Noise Optimisation into this module
        /// </summary>
        private void AddPhaseNoiseOpt()
        {
            // The entries are built from the current measurement data, so the choices offered
            // follow what this instrument supports.
            PhaseNoiseOptimizationUtils phaseNoizeUtile = new PhaseNoiseOptimizationUtils(this.Data);
            EnumParamValue phaseNoizeOpt = new EnumParamValue(
                this.Data, "Phase Noise Opt", phaseNoizeUtile.ConstructPhaseNoiseOptimizationEntries(this.Data))
            { LabelFunc = SoftpanelResources.Methods.PhaseNoiseOptimization };
            // Unlike IF gain, this value is added without checking the excluded keys.
            this.AddValue(phaseNoizeOpt);
        }
    }
}
