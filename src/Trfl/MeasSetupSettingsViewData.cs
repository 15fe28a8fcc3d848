/*
 * Builds the measurement-setup settings page. Measurement mode, accuracy, range switching and
 * range hold are always added. IF bandwidth, track range and integration bandwidth are added only
 * when the data contains them. Two actions run callbacks registered as ImmediateAction entries in
 * the data. Calibration runs on a background task and is read-only unless range switching is
 * Manual and MeasRecal is on. Set ref runs on the calling thread.
 */
using System;
using System.Threading.Tasks;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework;

namespace Xsa.Presentation.Trfl
{
    public class MeasSetupSettingsViewData : ViewData
    {
        public MeasSetupSettingsViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
            EnumParamValue measurementModeSelection = new EnumParamValue(this.Data, "MeasurementMode");
            measurementModeSelection.LabelFunc = SoftpanelResources.Methods.MeasurementMode;
            AddValue(measurementModeSelection);

            EnumParamValue accuracyModeSelection = new EnumParamValue(this.Data, "AccuracyMode");
            accuracyModeSelection.LabelFunc = SoftpanelResources.Methods.Accuracy;
            AddValue(accuracyModeSelection);

            // Optional settings are added only when the measurement's data holds the matching key,
            // so pages for different measurements can differ.
            if (this.Data.Contains("IfBandwidth"))
            {
                EnumParamValue ifBandwidthSelection = new EnumParamValue(this.Data, "IfBandwidth");
                ifBandwidthSelection.LabelFunc = SoftpanelResources.Methods.IFBW;
                AddValue(ifBandwidthSelection);
            }

            if (this.Data.Contains("TrackRange"))
            {
                NumericParamValue trackRangeParam = new NumericParamValue(this.Data, "TrackRange");
                trackRangeParam.LabelFunc = SoftpanelResources.Methods.TrackRange;
                // Track range and integration bandwidth are entered as frequencies.
                trackRangeParam.Units = UnitTerminations.FrequencyUnits;
                AddValue(trackRangeParam);
            }

            if (this.Data.Contains("IntegBw"))
            {
                NumericParamValue integBandwidthSelection = new NumericParamValue(this.Data, "IntegBw");
                integBandwidthSelection.LabelFunc = SoftpanelResources.Methods.IntegBw;
                integBandwidthSelection.Units = UnitTerminations.FrequencyUnits;
                AddValue(integBandwidthSelection);
            }

            EnumParamValue rangeswitchingSelection = new EnumParamValue(this.Data, "RangeSwitchingMode");
            rangeswitchingSelection.LabelFunc = SoftpanelResources.Methods.RangeSwitching;
            this.AddValue(rangeswitchingSelection);

            BooleanParamValue rangeHold = new BooleanParamValue(this.Data, "RangeHoldState");
            rangeHold.LabelFunc = SoftpanelResources.Methods.RangeHold;            
            // The range-hold toggle is labelled On/Off.
            rangeHold.InitLabelType = BoolLabelType.OnOff;
            this.AddValue(rangeHold);

            // This is a typed handle on the same RangeSwitchingMode parameter, read by the
            // calibrate action's modifier.
            var rangeswitchingSelectionp = this.Data.SafeGet<IEnumParameter<Agilent.SA.Types.ManualAuto>>("RangeSwitchingMode");

            var measRecalParam = this.Data.SafeGet<IBooleanParameter>("MeasRecal");

            ActionValue calibrateTRFLAction = new ActionValue("CalibrateTunedRfLvl");
            calibrateTRFLAction.LabelFunc = SoftpanelResources.Methods.CalibrateTrfl;
            calibrateTRFLAction.Action = () =>
            {
                // The callback is looked up on each click rather than at construction. Nothing
                // happens if it or its delegate is missing.
                var calibrateTRFLCallback = this.Data.SafeGet<ImmediateAction>("CalibrateTunedRfLvl");
                if (calibrateTRFLCallback != null && calibrateTRFLCallback.CallbackDelegate != null)
                {
                    // The delegate runs on a newly started Task, so the click returns while
                    // calibration is still running.
                    Task task = new Task((Action)(() =>
                    {
                        calibrateTRFLCallback.CallbackDelegate.DynamicInvoke();
                    }));
                    task.Start();
                }
            };
            calibrateTRFLAction.Modifier = new ValueModifier<ActionValue>((av) =>
            {
                // Example: Manual range switching with MeasRecal on enables the action, while
                // Auto, or MeasRecal off, makes it read-only.
                av.IsReadOnly = rangeswitchingSelectionp.Value.Equals(Agilent.SA.Types.ManualAuto.Auto) || !measRecalParam.Value;
                av.DisabledMessageFunc = () => ApplicationResourceHelper.GetMessage(Agilent.SA.Application.ResourceCatalog.files.Common.CommonResources.RangingNeedsAutoMode);
            }
            , rangeswitchingSelectionp, measRecalParam);
            this.AddValue(calibrateTRFLAction);

            ActionValue setRefCalAction = new ActionValue("SetRef");
            setRefCalAction.LabelFunc = SoftpanelResources.Methods.SetRef;
            setRefCalAction.Action = () =>
            {
                var setRefAction = this.Data.SafeGet<ImmediateAction>("SetRef");
                if (setRefAction != null && setRefAction.CallbackDelegate != null)
                {
                    // Unlike calibration, set ref is invoked synchronously on the caller's thread.
                    setRefAction.CallbackDelegate.DynamicInvoke();
                }
            };
            this.AddValue(setRefCalAction);
        }
    }
}
