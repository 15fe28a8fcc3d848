/*
 * Builds the record and playback panel, with each value bound to a parameter in the data
 * dictionary: record length, gate event and time limits, playback start and stop, current
 * position, window length, and the Record, StepForward and StepBack actions. The current position
 * uses a nested converter that shows either the UI position or the stored position, depending on
 * Continuous Mode. A modifier re-notifies that value when either of those parameters changes.
 * Record length becomes read-only while gating is on.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    class RecordAndPlaybackViewData : ViewData
    {
        /// <summary>
        /// Converts between the displayed text and the CurrentPosition parameter, using the
        /// parameter's own formatting and parsing.
        /// </summary>
        class CurrentPositionConverter : ValueConverter
        {
            private readonly IDataDictionary _data;
            public CurrentPositionConverter(IDataDictionary data)
            {
                _data = data;
            }
            /// <summary>
            /// Parsing writes the text into CurrentPosition's FormattedValue and returns the
            /// resulting Value. Converting from a string therefore also sets the parameter, not
            /// just the returned number.
            /// </summary>
            public object ConvertFromString(string value, Type type
                , ValueConverterCulture culture = ValueConverterCulture.Ui, object c = null)
            {
                IDoubleParameter currentPosition = _data.SafeGet<IDoubleParameter>("CurrentPosition");
                currentPosition.FormattedValue = value;
                
                return currentPosition.Value;
            }

            /// <summary>
            /// The value argument is ignored. In continuous mode the text comes from
            /// CurrentPositionUI, otherwise from CurrentPosition, so the position shown can differ
            /// from the parameter that parsing writes to.
            /// </summary>
            public string ConvertToString(object value, ValueConverterCulture culture = ValueConverterCulture.Ui, object c = null)
            {
                string key;
                if (_data.SafeGetValue<bool>("Continuous Mode"))
                {
                    key = "CurrentPositionUI";
                }
                else
                {
                    key = "CurrentPosition";
                }

                return _data.SafeGet<IDoubleParameter>(key).FormattedValue;
            } 
        }

        public RecordAndPlaybackViewData(IMeasurementEx meas, ValuesInfo info,ServiceContext context)
            : base(meas,info,context)
        {
            NumericParamValue param;

            param = new NumericParamValue(
                Data.SafeGet<IParameter>("RecordLength"));
            param.LabelFunc = () => SoftpanelResources.Methods.RecordTime();
            param.Units = UnitTerminations.TimeUnits;
            // The gate dependency is wired only when GateState exists as a boolean parameter. If
            // it is missing or of another type, record length stays editable.
            if(Data["GateState"] is IBooleanParameter)
            {
                param.DisabledMessageFunc =
                    () => "Determined by Gate settings when Gate is enabled.";
                // Registered for GateState: GateState true locks record length and shows the gate
                // message, and false makes it editable.
                param.Modifier = new ValueModifier<ParamValue>(Data, paramValue =>{
                    paramValue.IsReadOnly =  Data.SafeGetValue<bool>("GateState");
                }, "GateState");
            }
            AddValue(param);

            // Each limit is followed by its own on/off value, bound to a separate state parameter.
            AddNumericValue("SegmentCount", Units.NoUnits, () => SoftpanelResources.Methods.GateEventsLimit());
            AddOnOffValue("SegmentCountState");
            AddNumericValue("SegmentTimeout", UnitTerminations.TimeUnits, () => SoftpanelResources.Methods.GateTimeLimit());
            AddOnOffValue("SegmentTimeoutState");

            param = new NumericParamValue(
                Data.SafeGet<IParameter>("PlaybackStart"));
            param.LabelFunc = () => SoftpanelResources.Methods.PlaybackStart();
            param.Units = UnitTerminations.TimeUnits;
            AddValue(param);

            param = new NumericParamValue(
                Data.SafeGet<IParameter>("PlaybackStop"));
            param.LabelFunc = () => SoftpanelResources.Methods.PlaybackStop();
            param.Units = UnitTerminations.TimeUnits;
            AddValue(param);

            param = new NumericParamValue(
                Data.SafeGet<IParameter>("CurrentPosition"));
            param.LabelFunc = () => SoftpanelResources.Methods.CurrentPosition();
            param.Units = UnitTerminations.TimeUnits;
            param.Converter = new CurrentPositionConverter(Data);
            // The displayed text depends on CurrentPositionUI and Continuous Mode rather than on
            // CurrentPosition alone, so a change in either one must raise NotifyChange to refresh
            // the display.
            param.Modifier = new ValueModifier<ParamValue>(Data, paramValue =>{
                paramValue.NotifyChange();
            }, "CurrentPositionUI", "Continuous Mode");
            AddValue(param);

            param = new NumericParamValue(
                Data.SafeGet<IParameter>("WindowLength"));
            param.LabelFunc = () => SoftpanelResources.Methods.WindowLengthSingleLine;
            param.Units = UnitTerminations.TimeUnits;
            AddValue(param);

            // Each action's ImmediateAction is taken from the dictionary entry of the same name.
            var actionValue = new ActionValue("Record");
            actionValue.LabelFunc = () => SoftpanelResources.Methods.Record();
            actionValue.ImmediateAction = Data.SafeGet<ImmediateAction>("Record");
            AddValue(actionValue);

            actionValue = new ActionValue("StepForward");
            actionValue.LabelFunc = () => SoftpanelResources.Methods.StepForward();
            actionValue.ImmediateAction = Data.SafeGet<ImmediateAction>("StepForward");
            AddValue(actionValue);

            actionValue = new ActionValue("StepBack");
            actionValue.LabelFunc = () => SoftpanelResources.Methods.StepBack();
            actionValue.ImmediateAction = Data.SafeGet<ImmediateAction>("StepBack");
            AddValue(actionValue);
        }
    }
}
