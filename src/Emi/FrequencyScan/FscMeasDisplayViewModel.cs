/*
 * Builds the settings panel for the frequency-scan measurement display. It registers a numeric
 * display-line amplitude with amplitude units, on/off switches for the display line and for the
 * bargraph frequency line, and an action that steps the selected display range. The action reads
 * the selected-range and range-state parameters from the measurement data and lets EmiFscUtilities
 * pick the next enabled range. Setup runs in the constructor only when the object is exactly this
 * type.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.FrequencyScan;
using Agilent.SA.Types;

namespace Xsa.Presentation.Emi.FrequencyScan
{
    [View(typeof(FscMeasDisplayView))]
    public class FscMeasDisplayViewModel : SettingsPanelViewModelEx
    {
        public FscMeasDisplayViewModel(IMeasurementEx meas, ValuesInfo info, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(meas, parent, viewLocator, serviceContext)
        {
			// The exact-type check keeps a derived class from being set up before its own
			// constructor body runs, so a subclass must call Initialize(info) itself.
			if (this.GetType() == typeof(FscMeasDisplayViewModel))
			{
				Initialize(info);
			}
		}

		#region IViewModel members

		protected void Initialize(ValuesInfo info)
		{
			base.Initialize();
			AddParameters();
			base.Name.GetFunction = SoftpanelResources.Methods.MeasDisplay;
		}

		#endregion

        private void AddParameters()
        {
            var uiDisplayLine = new NumericParamValue(Data, NameStrings.DisplayLine.DisplayLineValue, null, true);
            // The display-line value takes its unit set from the amplitude terminations.
            uiDisplayLine.Units = Units.ParseWithoutSemantics(UnitTerminations.AmplitudeTerminations);
            uiDisplayLine.LabelFunc = SoftpanelResources.Methods.DisplayLine;
            AddValue(uiDisplayLine);
            AddValue(new BooleanParamValue(Data, NameStrings.DisplayLine.DisplayLineState, BoolLabelType.OnOff));
            var freqLine = new BooleanParamValue(Data, Agilent.SA.Measurements.FrequencyScan.NameStrings.BargraphFreqLineOn, BoolLabelType.OnOff);
            freqLine.LabelFunc = SoftpanelResources.Methods.MetersFreqLineSingleLine;
            AddValue(freqLine);

            ActionValue _nextRangeAction = new ActionValue(NameStrings.NextRange);
            _nextRangeAction.LabelFunc = SoftpanelResources.Methods.NextRange;
            _nextRangeAction.Action = UpdateSelectedDispRange;
            AddValue(_nextRangeAction);
        }

        private void UpdateSelectedDispRange()
        {
            var selectedRange = Data.SafeGet<IIntParameter>(Agilent.SA.Measurements.FrequencyScan.NameStrings.SelectedDisplayRange);
            var rangeState = Data.SafeGet<IBooleanParameterArray>(Agilent.SA.Measurements.FrequencyScan.NameStrings.RangeState);

            // Which range comes next, and how disabled ranges are skipped, is left to
            // GetNextEnabledRange; its result is written straight back into the selected-range
            // parameter.
            selectedRange.Value = EmiFscUtilities.GetNextEnabledRange(selectedRange.Value, rangeState);            
        }
	}
}
