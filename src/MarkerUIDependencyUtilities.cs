/*
 * Static helpers that wire UI dependencies between marker view values. Each setup method loops
 * over the markers and fetches the related view parameters from a panel factory or the markers
 * hardkey view model. It then gives their modifiers actions that set visibility, read-only state,
 * labels, disabled messages or units from the current value of one or more source parameters. Some
 * helpers assign a new ValueModifier while others call AddAction on the existing Modifier, so the
 * order in which helpers run against the same parameter matters. The last three methods format and
 * parse marker X values, using one static time/frequency parameter as a shared scratch formatter.
 */
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Application.ResourceCatalog.files.Common;
using Agilent.SA.GPSA;
using Agilent.SA.Utils;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using FuncUnitsWithPrecision = System.Func<System.Func<System.Func<Keysight.XFramework.Common.Units>, Keysight.XFramework.Common.Units>, System.Func<System.Func<Keysight.XFramework.Common.Units>, Keysight.XFramework.Common.Units>>;
using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation
{
    internal class MarkerUIDependencyUtilities
    {
        /// <summary>
        /// The factory is indexed from zero, so markers 0 through totalMarkerNum - 1 are wired. The
        /// new ValueModifier names the mode parameter as the source of the action.
        /// </summary>
        public static void SetupMarkerYVisibility(object fixedMarkerEnum,
            int totalMarkerNum, MarkerSettingsPanelFactory markerSettingsFactory)
        {
            for (int i = 0; i < totalMarkerNum; i++)
            {
                var markerModeViewParam = markerSettingsFactory.GetMarkerModeViewParameter(i);
                var markerYViewParam = markerSettingsFactory.GetMarkerYViewParameter(i);
                Action<ParamValue> changeMarkerYVisiblility = param =>
                {
                    // Both sides are object, so Equals is used. A boxed enum matches only the same
                    // enum type with the same value.
                    param.IsVisible = markerModeViewParam.Parameter.Value.Equals(fixedMarkerEnum);
                };
                // This assigns a fresh modifier rather than adding to the existing one.
                markerYViewParam.Modifier = new ValueModifier<ParamValue>(changeMarkerYVisiblility, markerModeViewParam.Parameter);
            }
        }

        /// <summary>
        /// Shows the band span auto control only while that marker's band function equals
        /// noiseMarkerEnum.
        /// </summary>
        public static void SetupBandSpanVisibility(object noiseMarkerEnum,
            int totalMarkerNum, MarkerBandFunctionsPanelFactory markerFunctionFactory)
        {
            for (int i = 0; i < totalMarkerNum; i++)
            {
                var markerBandFuncViewParam = markerFunctionFactory.GetBandFunctionViewParameter(i);
                var bandSpanAutoViewParam = markerFunctionFactory.GetBandSpanAutoViewParameter(i);
                Action<ParamValue> changeBandSpanVisibility = param =>
                {
                    param.IsVisible = markerBandFuncViewParam.Parameter.Value.Equals(noiseMarkerEnum);
                };
                bandSpanAutoViewParam.Modifier = new ValueModifier<ParamValue>(changeBandSpanVisibility,
                    markerBandFuncViewParam.Parameter);
            }
        }

        /// <summary>
        /// Sets read-only state, not visibility. Span, right and left all become read-only while
        /// the band function equals markerFuncOff. A single action instance is added to all three
        /// existing modifiers, so each of them must already have a Modifier.
        /// </summary>
        public static void SetupBandSpanRightLeftVisiblity(object markerFuncOff,
            int totalMarkerNum, MarkerBandFunctionsPanelFactory markerFunctionFactory)
        {
            for (int index = 0; index < totalMarkerNum; index++)
            {
                var markerBandFuncViewParam = markerFunctionFactory.GetBandFunctionViewParameter(index);
                var bandSpanViewParam = markerFunctionFactory.GetBandSpanViewParameter(index);
                var bandRightViewParam = markerFunctionFactory.GetBandRightViewParameter(index);
                var bandLeftViewParam = markerFunctionFactory.GetBandLeftViewParameter(index);
                Action<ParamValue> changeBandSpanReadOnly = param =>
                {
                    param.IsReadOnly = markerBandFuncViewParam.Parameter.Value.Equals(markerFuncOff);
                };
                bandSpanViewParam.Modifier.AddAction(changeBandSpanReadOnly, markerBandFuncViewParam.Parameter);
                bandRightViewParam.Modifier.AddAction(changeBandSpanReadOnly, markerBandFuncViewParam.Parameter);
                bandLeftViewParam.Modifier.AddAction(changeBandSpanReadOnly, markerBandFuncViewParam.Parameter);
            }
        }

        /// <summary>
        /// Extends the read-only rule with the marker mode. A band control is read-only when the
        /// band function is off or the marker is in fixed mode.
        /// </summary>
        public static void SetupBandSpanRightLeftVisiblityForFixedMarker(object markerFuncOff, object markerModeFixed,
            int totalMarkerNum, MarkerBandFunctionsPanelFactory markerFunctionFactory, 
            MarkersHardkeyPanelViewModel markerHKeyVM)
        {
            for (int index = 0; index < totalMarkerNum; index++)
            {
                // The hardkey view model takes marker numbers starting at one, while the factory
                // takes zero-based indexes, hence index + 1 here and plain index below.
                var markerMode = markerHKeyVM.GetMarkerViewValue(index + 1, "MarkerModeEnum");
                var markerBandFuncViewParam = markerFunctionFactory.GetBandFunctionViewParameter(index);
                var bandSpanViewParam = markerFunctionFactory.GetBandSpanViewParameter(index);
                var bandRightViewParam = markerFunctionFactory.GetBandRightViewParameter(index);
                var bandLeftViewParam = markerFunctionFactory.GetBandLeftViewParameter(index);
                Action<ParamValue> changeBandSpanReadOnly = param =>
                {
                    param.IsReadOnly = IsMarkerFuncOff(markerFuncOff, markerBandFuncViewParam) ||
                        IsMarkerModeFixed(markerModeFixed, markerMode);
                    // The message is chosen when the function is called, not when the action runs.
                    // When the band function is off and the marker is fixed, the fixed-mode
                    // message wins.
                    param.DisabledMessageFunc = () => IsMarkerModeFixed(markerModeFixed, markerMode)
                        ? ApplicationResourceHelper.GetMessage(CommonResources.MarkerAllDependentControlsAreDisabledWhenMarkerIsFixedMode)
                        : ApplicationResourceHelper.GetMessage(CommonResources.BandMarkerAllControlsDisabledWhenBandMarkerBandFuncionOff);
                };
                // markerMode is listed as a further source beside the band function parameter, so
                // both inputs feed the same action.
                bandSpanViewParam.Modifier.AddAction(changeBandSpanReadOnly, markerBandFuncViewParam.Parameter, markerMode);
                bandRightViewParam.Modifier.AddAction(changeBandSpanReadOnly, markerBandFuncViewParam.Parameter, markerMode);
                bandLeftViewParam.Modifier.AddAction(changeBandSpanReadOnly, markerBandFuncViewParam.Parameter, markerMode);

                // The band function selector itself is locked only by fixed mode, and it always
                // shows the fixed-mode message.
                markerBandFuncViewParam.Modifier.AddAction(p =>
                {
                    p.IsReadOnly = IsMarkerModeFixed(markerModeFixed, markerMode);
                    p.DisabledMessageFunc = () => ApplicationResourceHelper.GetMessage(CommonResources.MarkerAllDependentControlsAreDisabledWhenMarkerIsFixedMode);
                }, markerMode);
            }
        }

        private static bool IsMarkerFuncOff(object markerFuncOff, EnumParamValue markerBandFuncViewParam)
        {
            return markerBandFuncViewParam.Parameter.Value.Equals(markerFuncOff);
        }

        private static bool IsMarkerModeFixed(object markerModeFixed, IViewValue markerMode)
        {
            return markerMode.Value.Equals(markerModeFixed);
        }

        /// <summary>
        /// Shows the RMS noise unit control only while the band function equals markerIntegNoise.
        /// This replaces that control's Modifier.
        /// </summary>
        public static void SetupRmsNoiseUnitVisiblity(object markerIntegNoise,
            int totalMarkerNum, MarkerBandFunctionsPanelFactory markerFunctionFactory)
        {
            for (int i = 0; i < totalMarkerNum; i++)
            {
                var markerBandFuncViewParam = markerFunctionFactory.GetBandFunctionViewParameter(i);
                var markerRmsNoiseUnitVisbileParam = markerFunctionFactory.GetRmsNoiseUnitViewParameter(i);
                Action<ParamValue> changeBandSpanVisibility = param =>
                {
                    param.IsVisible = markerBandFuncViewParam.Parameter.Value.Equals(markerIntegNoise);
                };
                markerRmsNoiseUnitVisbileParam.Modifier = new ValueModifier<ParamValue>(changeBandSpanVisibility,
                    markerBandFuncViewParam.Parameter);
            }
        }

        /// <summary>
        /// Marker numbers run from 1 through TotalMarkerNumber inclusive.
        /// </summary>
        public static void SetupCommonMarkerXLabel(Enum markerDeltaEnum, Enum markerOffEnum, 
            MarkersHardkeyPanelViewModel markerHKeyVM,
            Func<string> deltaLabel = null, Func<string> normalLabel = null)
        {
            for (int markerNumber = 1; markerNumber <= markerHKeyVM.TotalMarkerNumber; markerNumber++)
            {
                SetupEachMarkerXModifier(markerDeltaEnum, markerOffEnum, markerHKeyVM, deltaLabel, normalLabel,
                    markerNumber);
            }
        }

        private static void SetupEachMarkerXModifier(Enum markerDeltaEnum, Enum markerOffEnum, 
            MarkersHardkeyPanelViewModel markerHKeyVM,
            Func<string> deltaLabel, Func<string> normalLabel, int markerNumber)
        {
            // A marker can expose several MarkerX view values, and each one receives the same
            // action. The foreach casts every element to NumericParamValue, so an element of any
            // other type throws InvalidCastException.
            var markerXViewParamList = markerHKeyVM.GetMarkerViewValuesList(markerNumber, "MarkerX");
            var markerMode = markerHKeyVM.GetMarkerViewValue(markerNumber, "MarkerModeEnum");
            foreach (NumericParamValue markerX in markerXViewParamList)
            {
                markerX.Modifier.AddAction(p =>
                {
                    p.IsReadOnly = IsMarkerOff(markerOffEnum, markerMode);
                    // Example: in delta mode with deltaLabel null, the label becomes
                    // MarkerDeltaFrequency. In any other mode, including off, it becomes
                    // normalLabel or MarkerFrequency. Off mode also makes X read-only.
                    p.LabelFunc = IsMarkerDelta(markerDeltaEnum, markerMode) ? GetDeltaLabel(deltaLabel) : GetNormalLabel(normalLabel);
                }, markerMode);
            }
        }
        

        /// <summary>
        /// Each DeltaToSpan action value is read-only unless its marker's mode equals
        /// markerDeltaEnum.
        /// </summary>
        public static void SetupMarkerDeltaToSpanModifier(Enum markerDeltaEnum, MarkersHardkeyPanelViewModel markerHKeyVM)
        {
            for (int markerNumber = 1; markerNumber <= markerHKeyVM.TotalMarkerNumber; markerNumber++)
            {
                var markerXViewParamList = markerHKeyVM.GetMarkerViewValuesList(markerNumber, "MarkerDeltaToSpan");

                var markerMode = markerHKeyVM.GetMarkerViewValue(markerNumber, "MarkerModeEnum");
                foreach (ActionValue markerX in markerXViewParamList)
                {
                    markerX.Modifier.AddAction(p =>
                    {
                        p.IsReadOnly = !IsMarkerDelta(markerDeltaEnum, markerMode);
                    }, markerMode);
                }
            }
        }

        private static bool IsMarkerOff(Enum markerOffEnum, IViewValue markerMode)
        {
            return markerMode.Value.Equals(markerOffEnum); 
        }

        private static bool IsMarkerDelta(Enum markerDeltaEnum, IViewValue markerMode)
        {
            return markerMode.Value.Equals(markerDeltaEnum);
        }

        private static Func<string> GetNormalLabel(Func<string> normalLabel)
        {
            return normalLabel ?? SoftpanelResources.Methods.MarkerFrequency;
        }

        private static Func<string> GetDeltaLabel(Func<string> deltaLabel)
        {
            return deltaLabel ?? SoftpanelResources.Methods.MarkerDeltaFrequency;
        }

        /// <summary>
        /// Log-plot variant: the same read-only and label rule, plus a second action that picks the
        /// X units from the delta marker scale.
        /// </summary>
        public static void SetupLogPlotMarkerXLabel(Enum markerDeltaEnum, Enum markerOffEnum, Enum deltaMarkerOctaveEnum,
            Enum deltaMarkerDecadeEnum, MarkersHardkeyPanelViewModel markerHKeyVM, 
            Func<string> deltaLabel = null, Func<string> normalLabel = null)
        {
            for (int markerNumber = 1; markerNumber <= markerHKeyVM.TotalMarkerNumber; markerNumber++)
            {
                SetupEachMarkerXModifierForLogPlot(markerDeltaEnum, markerOffEnum, deltaMarkerOctaveEnum, deltaMarkerDecadeEnum, markerHKeyVM,
                    deltaLabel, normalLabel, markerNumber);
            }
        }

        private static void SetupEachMarkerXModifierForLogPlot(Enum markerDeltaEnum, Enum markerOffEnum, 
            Enum deltaMarkerOctaveEnum, Enum deltaMarkerDecadeEnum,
            MarkersHardkeyPanelViewModel markerHKeyVM,
            Func<string> deltaLabel, Func<string> normalLabel,
            int markerNumber)
        {
            var markerXViewParamList = markerHKeyVM.GetMarkerViewValuesList(markerNumber, "MarkerX");
            var markerMode = markerHKeyVM.GetMarkerViewValue(markerNumber, "MarkerModeEnum");
            var deltaMarkerScale = markerHKeyVM.GetMarkerViewValue(markerNumber, "DeltaMarkerScale");
            foreach (NumericParamValue markerX in markerXViewParamList)
            {
                markerX.Modifier.AddAction(p =>
                {
                    p.IsReadOnly = IsMarkerOff(markerOffEnum, markerMode);
                    p.LabelFunc = IsMarkerDelta(markerDeltaEnum, markerMode) ? GetDeltaLabel(deltaLabel) : GetNormalLabel(normalLabel);
                }, markerMode);

                // This action lists both the mode and the scale as sources. It sets the units on
                // the captured markerX rather than on p.
                markerX.Modifier.AddAction(p =>
                {
                    // The octave and decade scales get their own unit strings. Any other scale
                    // value falls back to the frequency terminations.
                    if (deltaMarkerScale.Value.Equals(deltaMarkerOctaveEnum))
                    {
                        markerX.Units = Units.ParseWithoutSemantics(new[] { SoftpanelResources.Octaves });
                    }
                    else if (deltaMarkerScale.Value.Equals(deltaMarkerDecadeEnum))
                    {
                        markerX.Units = Units.ParseWithoutSemantics(new[] { SoftpanelResources.Decades });
                    }
                    else
                    {
                        markerX.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
                    }
                }, markerMode, deltaMarkerScale);
            }
        }

        /// <summary>
        /// Labels follow both zero span and delta mode. As a side effect, when the
        /// measure-at-marker check passes, each marker's band function view model gets that
        /// configuration added and made visible.
        /// </summary>
        public static void SetupMarkerXLabelForZeroSpan(Enum markerDeltaEnum, Enum markerOffEnum, 
            IBooleanParameter isZeroSpanData,
            MarkersHardkeyPanelViewModel markerHKeyVM)
        {
            for (int markerNumber = 1; markerNumber <= markerHKeyVM.TotalMarkerNumber; markerNumber++)
            {
                var markerBWVm = (MarkerBandFunctionViewModel)markerHKeyVM.GetChildViewModel(typeof(MarkerBandFunctionViewModel), markerNumber);
                if (MAMarker.CheckMaMAvailable(false))
                {
                    markerBWVm.AddMeasureAtMarkerConfig();
                    markerBWVm.MAMVisible.Value = true;
                }
                var markerXViewParamList = markerHKeyVM.GetMarkerViewValuesList(markerNumber, "MarkerX");
                var markerMode = markerHKeyVM.GetMarkerViewValue(markerNumber, "MarkerModeEnum");
                foreach (NumericParamValue markerX in markerXViewParamList)
                {
                    markerX.Modifier.AddAction(p =>
                    {
                        // Read-only while the marker is off. This is the same rule as the common X
                        // setup, added as a separate action.
                        p.IsReadOnly = markerMode.Value.Equals(markerOffEnum);
                    }, markerMode);

                    markerX.Modifier.AddAction(p =>
                    {
                        // Four cases: zero span with delta gives MarkerDeltaTime, zero span
                        // otherwise gives MarkerTime, no zero span with delta gives
                        // MarkerDeltaFrequency, and otherwise MarkerFrequency.
                        if (isZeroSpanData.Value)
                        {
                            if (markerMode.Value.Equals(markerDeltaEnum))
                            {
                                markerX.LabelFunc = SoftpanelResources.Methods.MarkerDeltaTime;
                            }
                            else
                            {
                                markerX.LabelFunc = SoftpanelResources.Methods.MarkerTime;
                            }
                        }
                        else
                        {
                            if (markerMode.Value.Equals(markerDeltaEnum))
                            {
                                markerX.LabelFunc = SoftpanelResources.Methods.MarkerDeltaFrequency;
                            }
                            else
                            {
                                markerX.LabelFunc = SoftpanelResources.Methods.MarkerFrequency;
                            }
                        }
                        
                    }, markerMode, isZeroSpanData);

                    // The units also follow zero span, through a separate action added to the same
                    // modifier.
                    MarkerUIDependencyUtilities.SetupUnitsForZeroSpan(isZeroSpanData, markerX);
                } 
            }
        }

        /// <summary>
        /// Chooses the X units and label from the unit of the trace each marker reads. GetTraceUnit
        /// receives the trace number taken from the marker's trace view value.
        /// </summary>
        public static void SetupMarkerXLabelWithTraceUnits(Enum markerDeltaEnum, Enum markerOffEnum, IEnumParameterArray markerTraceArray,
            MarkersHardkeyPanelViewModel markerHKeyVM, Func<int, Units> GetTraceUnit)
        {
            for (int markerNumber = 1; markerNumber <= markerHKeyVM.TotalMarkerNumber; markerNumber++)
            {
                var markerXViewParamList = markerHKeyVM.GetMarkerViewValuesList(markerNumber, "MarkerX");
                var markerMode = markerHKeyVM.GetMarkerViewValue(markerNumber, "MarkerModeEnum");
                var markerTraceInt = markerHKeyVM.GetMarkerViewValue(markerNumber, "MarkerTraceIntNumber");
                int unitIndex = 0; //here we are just sure that all markers using the marker frequency unit index of 0 => frequency
                foreach (NumericParamValue markerX in markerXViewParamList)
                {
                    // Replaces the Modifier, so the AddAction just below extends this new
                    // modifier.
                    markerX.Modifier = new ValueModifier<ParamValue>(param =>
                    {
                        param.IsReadOnly = markerMode.Value.Equals(markerOffEnum);
                    }, markerMode);

                    markerX.Modifier.AddAction(p =>
                    {
                        // Only unit entry 0 is compared, against entry 0 of the frequency and time
                        // unit lists. A frequency match gives frequency terminations and labels,
                        // and a time match gives time terminations and labels.
                        Units currentUnit = GetTraceUnit((int)markerTraceInt.Value);
                        if (currentUnit[unitIndex].UnitString == UnitTerminations.FrequencyUnits[unitIndex].UnitString)
                        {
                            markerX.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
                            if (markerMode.Value.Equals(markerDeltaEnum))
                            {
                                markerX.LabelFunc = SoftpanelResources.Methods.MarkerDeltaFrequency;
                            }
                            else
                            {
                                markerX.LabelFunc = SoftpanelResources.Methods.MarkerFrequency;
                            }
                        }
                        else if (currentUnit[unitIndex].UnitString == UnitTerminations.TimeUnits[unitIndex].UnitString)
                        {
                            markerX.Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
                            if (markerMode.Value.Equals(markerDeltaEnum))
                            {
                                markerX.LabelFunc = SoftpanelResources.Methods.MarkerDeltaTime;
                            }
                            else
                            {
                                markerX.LabelFunc = SoftpanelResources.Methods.MarkerTime;
                            }
                        }
                        else
                        {
                            // A trace unit that matches neither is reported through a debug
                            // assertion and leaves the units and label as they were.
                            AssertUtil.DebugAssert("Unspecified units");
                        } 
                    }, markerMode, markerTraceArray[markerNumber - 1]);
                }
            }
        }

        /// <summary>
        /// Sets time terminations while zero span is on and frequency terminations otherwise. The
        /// cast means the target's modifier must act on a NumericParamValue.
        /// </summary>
        public static void SetupUnitsForZeroSpan(IBooleanParameter zeroSpanOn, NumericParamValue numericParamValue)
        {
            numericParamValue.Modifier.AddAction(pv =>
            {
                var markerXUnit = zeroSpanOn.Value ? Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations)
                    : Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
                ((NumericParamValue)pv).Units = markerXUnit;
            }, zeroSpanOn);
        }

        /// <summary>
        /// Shared scratch formatter. Each conversion call overwrites its Value and FormatString
        /// before reading FormattedValue.
        /// </summary>
        private static ITimeFreqParameter _internalMarkerX = new TimeFreqParameter();

        /// <summary>
        /// A NaN value bypasses the scratch formatter and returns the parameter's own formatted
        /// text. Otherwise the value and format string are copied across together with the given
        /// frequency precision.
        /// </summary>
        public static string ConvertMarkerXToString(IDoubleParameter markerX, Precision precision)
        {
            if (double.IsNaN(markerX.Value))
            {
                return markerX.FormattedValue;
            }
            _internalMarkerX.Value = markerX.Value;
            _internalMarkerX.FormatString = markerX.FormatString;
            _internalMarkerX.FrequencyPrecision = precision;
            return _internalMarkerX.FormattedValue;
        }

        /// <summary>
        /// Parses by assigning the text to the parameter's FormattedValue and reading Value back,
        /// so the passed parameter itself is updated.
        /// </summary>
        public static object ConvertMarkerXFromString(string value, IDoubleParameter markerX)
        {
            markerX.FormattedValue = value;
            return markerX.Value;
        }

        /// <summary>
        /// Returns the parameter's own text for NaN or zero span. Otherwise it formats with the
        /// fixed format string. FrequencyPrecision is not set here and keeps whatever the last
        /// ConvertMarkerXToString call stored.
        /// </summary>
        public static string ConvertMarkerFunctionWidthString(IDoubleParameter markerX, bool isZeroSpan)
        {
            if (double.IsNaN(markerX.Value) | isZeroSpan)
            {
                return markerX.FormattedValue;
            }
            _internalMarkerX.Value = markerX.Value;
            _internalMarkerX.FormatString = "{0:A4}Hz";
            return _internalMarkerX.FormattedValue;
        }
    }
}
