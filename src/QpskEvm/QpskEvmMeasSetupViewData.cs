/*
 * Builds the meas setup view data for the QPSK EVM measurement. The constructor first merges the
 * values of five shared view data sets for settings, the WCDMA standard, global, the measurement
 * standard and advanced setup, then adds measurement-specific values. Each added value is bound to
 * a named measurement parameter with a label function and, for numbers, units.
 */
namespace Xsa.Presentation.QpskEvm
{
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Agilent.SA.InstInterfaces;
    using Keysight.SA.Data;

    internal class QpskEvmMeasSetupViewData : MeasSetupViewData
    {
        #region "Constructor"

        public QpskEvmMeasSetupViewData(IMeasurementEx measurement, ValuesInfo info, ServiceContext serviceContext)
            : base(measurement, info, serviceContext)
        {
            // The merges run before the values below are added, and all of them use the same
            // measurement, info and service context.
            this.Merge(new MeasSetupSettingsViewData(measurement, info, serviceContext));
            this.Merge(new WcdmaMeasStandardViewData(measurement, info, serviceContext));
            this.Merge(new GlobalViewData(measurement, info, serviceContext));
            this.Merge(new MeasStandardViewData(measurement, info, serviceContext));
            this.Merge(new MeasSetupAdvancedViewData(measurement, info, serviceContext));

            // SafeGet looks up the named parameter in the measurement data; the interval is shown
            // in chips through a single-unit converter.
            this.AddValue(new NumericParamValue(this.Data.SafeGet<IParameter>("MeasInterval")) { LabelFunc = () => SoftpanelResources.Methods.MeasInterval, Units = new Units(SoftpanelResources.ChipsUnit), Converter = new SingleUnitConverter(SoftpanelResources.ChipsUnit) });
            // The RMS EVM limit is shown in percent with a single-unit converter.
            this.AddValue(new NumericParamValue(this.Data.SafeGet<IParameter>("RmsEvmLimit")) { LabelFunc = () => SoftpanelResources.Methods.RMSEVM(), Units = new Units("%"), Converter = new SingleUnitConverter("%") });
            // Frequency values use the shared frequency unit set and set no converter here.
            this.AddValue(new NumericParamValue(this.Data.SafeGet<IParameter>("FreqErrorLimit")) { LabelFunc = () => SoftpanelResources.Methods.FrequencyError(), Units = UnitTerminations.FrequencyUnits });
            // The IF gain value comes from a shared helper; the next value is its auto flag,
            // labelled as Auto.
            this.AddValue(MeasSetupUtils.GetIFGainValue(this.Data));
            this.AddValue(new BooleanParamValue(this.Data, "IFGainAuto") { InitLabelType = BoolLabelType.Auto, LabelFunc = () => SoftpanelResources.Methods.IfGain() });
            this.AddValue(new NumericParamValue(this.Data.SafeGet<IParameter>("ChipRate")) { LabelFunc = () => SoftpanelResources.Methods.ChipRate(), Units = UnitTerminations.FrequencyUnits });
            // This parameter name contains a space and must match the measurement's key exactly.
            this.AddValue(new BooleanParamValue(this.Data.SafeGet<IBooleanParameter>("RRC Filter")) { InitLabelType = BoolLabelType.OffOn, LabelFunc = () => SoftpanelResources.Methods.RrcFilter });
            this.AddValue(new EnumParamValue(this.Data.SafeGet<IEnumParameter>("SpectralInversion")) { LabelFunc = () => SoftpanelResources.Methods.Spectrum });
            this.AddValue(new NumericParamValue(this.Data.SafeGet<IParameter>("Alpha")) { LabelFunc = () => SoftpanelResources.Methods.RrcFilterAlpha() });
            this.AddValue(new EnumParamValue(this.Data.SafeGet<IEnumParameter>("QpskEvmResultIqOffsetFp")) { LabelFunc = () => SoftpanelResources.Methods.EvmResultIQOffset });
        }

        #endregion
    }
}
