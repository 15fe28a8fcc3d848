/*
 * Defines the settings view data for the measurement setup. It registers tuning frequency, gate
 * time, resolution bandwidth and threshold as numeric values read from the measurement data.
 * Tuning frequency, gate time and threshold each come with a boolean mode value labelled through
 * BoolLabelType.BoolLabel. Frequency and time units are parsed once in the constructor and shared
 * by the values that need them.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using InputValue = Keysight.XFramework.Common.InputValue;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.FreqCounter
{
    public class FreqCounterMeasSetupSettingsViewData : MeasSetupSettingsViewData
	{
		public FreqCounterMeasSetupSettingsViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
			: base(meas, info, serviceContext)
		{
			// The parsed unit sets are reused by each numeric value below that shows frequency or
			// time.
			Units frequencyUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            Units timeUnits = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);

            NumericParamValue tuningFreq = new NumericParamValue(Data, "TuningFreq", null, true);
            tuningFreq.LabelFunc = SoftpanelResources.Methods.TuningFrequency;
            tuningFreq.Units = frequencyUnits;
            AddValue(tuningFreq);

            BooleanParamValue tuningFreqMode = new BooleanParamValue(Data, "TuningFreqMode", null);
            tuningFreqMode.InitLabelType = BoolLabelType.BoolLabel;
            AddValue(tuningFreqMode);

            NumericParamValue gateTime = new NumericParamValue(Data, "GateTime", null, true);
            gateTime.LabelFunc = SoftpanelResources.Methods.GateTime;
            gateTime.Units = timeUnits;
            AddValue(gateTime);

            BooleanParamValue gateTimeMode = new BooleanParamValue(Data, "GateTimeMode", null);
            gateTimeMode.InitLabelType = BoolLabelType.BoolLabel;
            AddValue(gateTimeMode);

            // This parameter name contains spaces and is passed exactly as written.
            NumericParamValue rbw = new NumericParamValue(Data, "Resolution Band Width", null, true);
            rbw.LabelFunc = SoftpanelResources.Methods.RBW;
            rbw.Units = frequencyUnits;
            AddValue(rbw);

            // Threshold is given a label but no Units, unlike the other numeric values here.
            NumericParamValue threshold = new NumericParamValue(Data, "Threshold", null, true);
            threshold.LabelFunc = SoftpanelResources.Methods.Threshold;
            AddValue(threshold);

            BooleanParamValue thresholdMode = new BooleanParamValue(Data, "ThresholdMode", null);
            thresholdMode.InitLabelType = BoolLabelType.BoolLabel;
            AddValue(thresholdMode);
		}
	}
}
