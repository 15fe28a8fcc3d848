/*
 * Adds the Bluetooth softpanel values to the sweep view: acquisition time, sweep number, sweep
 * points and the sweep-points auto toggle. Each value is added only when the measurement's mapped
 * parameters contain its tag. When a Bluetooth measure-method parameter is mapped, modifiers tied
 * to it set which values are read-only. Sweep time and sweep points stay editable only in Sweep
 * method, and acquisition time only outside it. So sweep time and acquisition time are never
 * editable at the same time.
 */
using System.Collections.Generic;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Xsa.Presentation;
using Keysight.SA.Presentation;
using Keysight.XFramework.Presentation;
namespace Xsa.Presentation
{
    public class BluetoothSweepViewData : SweepViewData
    {
        public BluetoothSweepViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext) {}
        /// <summary>
        /// Adds all sweep control parameters to the sweep group and configures their behaviors.
        /// </summary>
        protected override void AddSweepControlParameters()
        {
            // The base sweep control values are added before the Bluetooth-specific ones below.
            base.AddSweepControlParameters();
            // only Bluetooth needs AcqTime 
            var mp = new MappedParameter(Data, ValuesInfo);
            NumericParamValue acqTime;
            if (mp.ItemExists(BluetoothArgs.AcquistionTimeTag))
            {
                // Acquisition time uses a fixed parameter id and time units parsed from the time
                // terminations.
                acqTime = new NumericParamValue(this.Data, SASimonParameters.BTMODE_ACQ_TIME) { LabelFunc = SoftpanelResources.AcquisitionTime, Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations) };
                this.AddValue(acqTime);
            }
            if (mp.ItemExists(BluetoothArgs.SweepNumberTag))
            {
                // The acqTime variable is reused here, but this value is the sweep number and has
                // no units.
                acqTime = new NumericParamValue(this.Data, SASimonParameters.SWEEP_NUM) { LabelFunc = SoftpanelResources.SweepNumber, Units = Units.NoUnits};
                this.AddValue(acqTime);
            }
            if(mp.ItemExists(BluetoothReserveConstants.BtMeasMethodParameterTag))
            {
                // Resolves the measure-method enum parameter through the key map so the modifiers
                // below can read its current value.
                IEnumParameter btMeasMethod = this.Data.SafeGet<IEnumParameter>(ValuesInfo.KeyMap[BluetoothReserveConstants.BtMeasMethodParameterTag]);
                if (mp.ItemExists(BluetoothArgs.SweepTimeTag))
                {
                    var sweepTimePV = this.Values[SASimonParameters.SWEEP_TIME] as ParamValue;
                    sweepTimePV.Modifier = new ValueModifier<ParamValue>(pv=>
                    {
                        // Sweep time is read-only in every method except Sweep.
                        pv.IsReadOnly = (BluetoothEnums.MeasureMethod)btMeasMethod.Value != BluetoothEnums.MeasureMethod.Sweep;
                    }, btMeasMethod);
                }
                if (mp.ItemExists(BluetoothArgs.AcquistionTimeTag))
                {
                    var acqTimePV = this.Values[SASimonParameters.BTMODE_ACQ_TIME] as ParamValue;
                    // This is the inverse rule: acquisition time is read-only in Sweep method and
                    // editable in every other method.
                    acqTimePV.Modifier = new ValueModifier<ParamValue>(pv => { pv.IsReadOnly = (BluetoothEnums.MeasureMethod)btMeasMethod.Value == BluetoothEnums.MeasureMethod.Sweep; }, btMeasMethod);
                    acqTimePV.DisabledMessageFunc = SoftpanelResources.AcqTimeUnavailableWithSweep;
                }
            }
        }
        /// <summary>
        /// Adds all sweep configuration parameters to the configure sweep group and configures their behaviors.
        /// </summary>
        protected override void AddSweepConfigParameters()
        {
            // check the keymaps exist
            IDictionary<string, string> map = this.ValuesInfo.KeyMap;
            // With a null or empty key map, no tag could resolve, so no configuration values are
            // added.
            if (map == null || map.Count == 0)
            {
                return;
            }
            var mp = new MappedParameter(Data, ValuesInfo);
            if (mp.ItemExists(NrArgs.SweepPointsTag))
            {
                // Unlike the fixed ids above, this value is built from the tag plus the key map.
                NumericParamValue sweepPoints = new NumericParamValue(this.Data, NrArgs.SweepPointsTag, this.ValuesInfo.KeyMap) { LabelFunc = SoftpanelResources.Points, Units = Units.NoUnits};
                this.AddValue(sweepPoints);
                if (mp.ItemExists(BluetoothReserveConstants.BtMeasMethodParameterTag))
                {
                    IEnumParameter btMeasMethod = this.Data.SafeGet<IEnumParameter>(ValuesInfo.KeyMap[BluetoothReserveConstants.BtMeasMethodParameterTag]);
                    var sweepPointsPV = this.Values[SASimonParameters.SWEEP_POINTS] as ParamValue;
                    sweepPointsPV.Modifier = new ValueModifier<ParamValue>(pv =>
                    {
                        pv.IsReadOnly = (BluetoothEnums.MeasureMethod)btMeasMethod.Value != BluetoothEnums.MeasureMethod.Sweep;
                    }, btMeasMethod);
                    // A read-only points value shows the common default "not active" message
                    // instead of a Bluetooth-specific one.
                    sweepPointsPV.DisabledMessageFunc = () =>{return ApplicationResourceHelper.GetMessage(ResourceCatalog.files.Common.CommonResources.UiNotActiveDefault);};
                }
            }
            if(mp.ItemExists(SASimonConstants.SweepPointsAutoTag))
            {
                // Adds an auto-selection toggle for sweep points, also resolved through the key
                // map.
                this.AddValue(new BooleanParamValue(Data, "SweepPointsAuto", ValuesInfo.KeyMap, BoolLabelType.AutoSelection));
            }
        }
    }
}
