/*
 * Builds the soft-panel result model for EDGE EVM metrics by looking up named measurement
 * parameters in Data and registering one display value per metric, plus localized labels and red
 * "F" limit-failure markers. Each registered value holds a lambda that reads its captured
 * parameter and formats it through one of the private helpers whenever the view asks for text, so
 * the displayed strings follow the parameters without further wiring. The helpers add fixed unit
 * text, use time or frequency converters, or show "---" for values not above -999.0. When enabled,
 * a dependency on the TimeOffsetUnit parameter switches two offsets between their seconds and
 * symbol forms.
 */
using System;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.EdgeEvm
{
    /// <summary>
    /// Information of EdgeEvmMetrics that will be showed in Softpanel.
    /// </summary>
    /// <typeparam name="T">The view type.</typeparam>
    internal sealed class EdgeEvmMetricsViewModel<T> : ResultViewModelEx
        where T : View
    {
        #region field

        /// <summary>
        /// Formats the numeric part for GetFixedUnitFormattedValue, which appends the unit text
        /// itself, so one converter serves the %, ° and dB metrics.
        /// </summary>
        private ValueConverter _noUnitValueConverter;
        /// <summary>
        /// Used only for the two frequency error values, which get their unit and prefix from this
        /// converter instead of a fixed suffix.
        /// </summary>
        private ValueConverter _frequencyValueConverter;
        /// <summary>
        /// Used by GetTimeString for the T0 and AM-PM offsets when they are shown in time.
        /// </summary>
        private ValueConverter _timeValueConverter;

        #endregion

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EdgeEvmMetricsViewModel{T}"/> class.
        /// </summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="viewLocator">The view locator.</param>
        /// <param name="serviceContext">The service context.</param>
        /// <param name="resultName">The result name.</param>
        /// <param name="windowTitleFunc">The window title function.</param>
        /// <param name="useTimeOffsetUnit">Whether the time offset unit selects the visible offset values.</param>
        public EdgeEvmMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, string resultName, Func<string> windowTitleFunc, bool useTimeOffsetUnit)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            _noUnitValueConverter = new NumericConverter(Keysight.XFramework.Common.Units.NoUnits, 2);
            _frequencyValueConverter = new NumericConverter(new Keysight.XFramework.Common.Units("Hz,mHz,µHz,kHz"), 3);
            _timeValueConverter = new TimeConverter(3);

            ResultName = resultName;
            Initialize();
            // The label is a lambda, so the window title is recomputed each time it is read rather
            // than fixed at construction.
            WindowTitle.LabelFunc = () => GetWindowTitle(windowTitleFunc);
            Name.GetFunction = windowTitleFunc;

            // Each parameter is looked up once here and captured by its lambda; the lambda reads
            // Value on every refresh, so the shown text tracks later changes to that parameter.
            var rmsEvmMax = Data.SafeGet<IDoubleParameter>("SresEvmRmsMax");
            AddValue(new ResultValueEx("RmsEvmMax")
            {
                GetFunction = () => GetFixedUnitFormattedValue(rmsEvmMax.Value, "%")
            });

            var rmsEvmAverage = Data.SafeGet<IDoubleParameter>("SresEvmRms");
            AddValue(new ResultValueEx("RmsEvmAverage")
            {
                GetFunction = () => GetFixedUnitFormattedValue(rmsEvmAverage.Value, "%")
            });

            var peakEvmMax = Data.SafeGet<IDoubleParameter>("SresEvmPeakMax");
            AddValue(new ResultValueEx("PeakEvmMax")
            {
                GetFunction = () => GetFixedUnitFormattedValue(peakEvmMax.Value, "%")
            });

            var peakEvmAverage = Data.SafeGet<IDoubleParameter>("SresEvmPeak");
            AddValue(new ResultValueEx("PeakEvmAverage")
            {
                GetFunction = () => GetFixedUnitFormattedValue(peakEvmAverage.Value, "%")
            });

            // Locations go through GetLocationString, which prints the plain number with no unit.
            var peakEvmLocation = Data.SafeGet<IDoubleParameter>("SresEvmPeakSym");
            AddValue(new ResultValueEx("PeakEvmLocation")
            {
                GetFunction = () => GetLocationString(peakEvmLocation.Value)
            });
            // Reads no parameter; it always shows the same localized "at symbol" text built by
            // GetAtSymbString.
            AddValue(new ResultValueEx("PeakEvmAtSymb")
            {
                GetFunction = () => GetAtSymbString()
            });

            var evm95percentile = Data.SafeGet<IDoubleParameter>("SresEvm95th");
            AddValue(new ResultValueEx("95PercentileEvm")
            {
                GetFunction = () => GetFixedUnitFormattedValue(evm95percentile.Value, "%")
            });

            var magnitudeErrorMax = Data.SafeGet<IDoubleParameter>("SresMagErrMax");
            AddValue(new ResultValueEx("MagnitudeErrorMax")
            {
                GetFunction = () => GetFixedUnitFormattedValue(magnitudeErrorMax.Value, "%")
            });

            var magnitudeErrorAverage = Data.SafeGet<IDoubleParameter>("SresMagErr");
            AddValue(new ResultValueEx("MagnitudeErrorAverage")
            {
                GetFunction = () => GetFixedUnitFormattedValue(magnitudeErrorAverage.Value, "%")
            });

            var rmsPhaseErrorMax = Data.SafeGet<IDoubleParameter>("SresPhaseErrRmsMax");
            AddValue(new ResultValueEx("RmsPhaseErrorMax")
            {
                GetFunction = () => GetFixedUnitFormattedValue(rmsPhaseErrorMax.Value, "°")
            });

            // The non-generic SafeGet plus a cast yields a parameter used exactly like the generic
            // lookups above.
            var rmsPhaseErrorAverage = (IDoubleParameter)Data.SafeGet("SresPhaseErrRms");
            AddValue(new ResultValueEx("RmsPhaseErrorAverage")
            {
                GetFunction = () => GetFixedUnitFormattedValue(rmsPhaseErrorAverage.Value, "°")
            });

            var peakPhaseErrorMax = (IDoubleParameter)Data.SafeGet("SresPhaseErrPeakMax");
            AddValue(new ResultValueEx("PeakPhaseErrorMax")
            {
                GetFunction = () => GetFixedUnitFormattedValue(peakPhaseErrorMax.Value, "°")
            });

            var peakPhaseErrorLocation = Data.SafeGet<IDoubleParameter>("SresPhaseErrPeakSym");
            AddValue(new ResultValueEx("PeakPhaseErrorLocation")
            {
                GetFunction = () => GetLocationString(peakPhaseErrorLocation.Value)
            });

            var peakPhaseErrorAverage = (IDoubleParameter)Data.SafeGet("SresPhaseErrPeak");
            AddValue(new ResultValueEx("PeakPhaseErrorAverage")
            {
                GetFunction = () => GetFixedUnitFormattedValue(peakPhaseErrorAverage.Value, "°")
            });

            // Frequency errors skip the fixed-unit helper so the converter can choose the Hz
            // prefix for the value.
            var frequencyErrorMax = (IDoubleParameter)Data.SafeGet("SresFreqErrMax");
            AddValue(new ResultValueEx("FrequencyErrorMax")
            {
                GetFunction = () => _frequencyValueConverter.ConvertToString(frequencyErrorMax.Value)
            });

            var frequencyErrorAverage = (IDoubleParameter)Data.SafeGet("SresFreqErr");
            AddValue(new ResultValueEx("FrequencyErrorAverage")
            {
                GetFunction = () => _frequencyValueConverter.ConvertToString(frequencyErrorAverage.Value)
            });

            var iqOffsetMax = (IDoubleParameter)Data.SafeGet("SresIqOffsetMax");
            AddValue(new ResultValueEx("IqOffsetMax")
            {
                GetFunction = () => GetFixedUnitFormattedValue(iqOffsetMax.Value, "dB")
            });

            var iqOffsetAverage = (IDoubleParameter)Data.SafeGet("SresIqOffset");
            AddValue(new ResultValueEx("IqOffsetAverage")
            {
                GetFunction = () => GetFixedUnitFormattedValue(iqOffsetAverage.Value, "dB")
            });

            // Only the key is passed, so GetTimeString looks the parameter up again on every read
            // instead of using a captured instance.
            AddValue(new ResultValueEx("T0Offset")
            {
                GetFunction = () => GetTimeString("SresT0Offset")
            });

            // The symbol form of the offset is formatted with four decimals and the symbol unit by
            // GetSymbolString.
            var t0OffsetInSymbol = (IDoubleParameter)Data.SafeGet("SresT0OffsetSym");
            AddValue(new ResultValueEx("T0OffsetInSymbol")
            {
                GetFunction = () => GetSymbolString(t0OffsetInSymbol.Value)
            });

            var amplitudeDroop = (IDoubleParameter)Data.SafeGet("SresAmpDroop");
            AddValue(new ResultValueEx("AmplitudeDroop")
            {
                GetFunction = () => GetFixedUnitFormattedValue(amplitudeDroop.Value, "dB")
            });

            AddValue(new ResultValueEx("AmPmOffset")
            {
                GetFunction = () => GetTimeString("SresAMPMOffset")
            });

            var amPmOffsetInSymbol = (IDoubleParameter)Data.SafeGet("SresAMPMOffsetSym");
            AddValue(new ResultValueEx("AmPmOffsetInSymbol")
            {
                GetFunction = () => GetSymbolString(amPmOffsetInSymbol.Value)
            });

            // Without this flag no dependency is added, and all four offset values keep whatever
            // visibility they have by default.
            if (useTimeOffsetUnit)
            {
                var timeOffsetUnit = Data.SafeGet<IEnumParameter<TimeOffsetUnitType>>("TimeOffsetUnit");
                AddValue(new DependencyValue(Data, "TimeOffsetUnitDependency", timeOffsetUnit)
                {
                    ChangedAction = () =>
                    {
                        // Time shows the seconds forms and any other unit shows the symbol forms,
                        // so exactly one form of each offset is visible after every change.
                        var isTimeUnit = (timeOffsetUnit.Value == TimeOffsetUnitType.Time);

                        ((ResultValueEx)Values["T0Offset"]).IsVisible = isTimeUnit;
                        ((ResultValueEx)Values["AmPmOffset"]).IsVisible = isTimeUnit;

                        ((ResultValueEx)Values["T0OffsetInSymbol"]).IsVisible = !isTimeUnit;
                        ((ResultValueEx)Values["AmPmOffsetInSymbol"]).IsVisible = !isTimeUnit;
                    }
                });
            }

            // The TSC is cast to int before formatting, dropping any fractional part, and is
            // decoded using the modulation scheme text read on the same refresh.
            var tsc = (IDoubleParameter)Data.SafeGet("SresTsc");
            var modulationScheme = (IStringParameter)Data.SafeGet("SresModScheme");
            AddValue(new ResultValueEx("TSC")
            {
                GetFunction = () => GetTscString((int)tsc.Value, modulationScheme.Value)
            });

            AddValue(new ResultValueEx("ModulationScheme")
            {
                GetFunction = () => modulationScheme.Value
            });

            #region localization

            // Labels are resolved through LabelFunc on each read, so they follow the current
            // language of the resources.
            AddValue(new LocalLabel("RmsEvmLabel") { LabelFunc = () => SoftpanelResources.Methods.RMSEVM() });
            AddValue(new LocalLabel("PeakEvmLabel") { LabelFunc = () => SoftpanelResources.Methods.PeakEVM() });
            AddValue(new LocalLabel("EvmLabel") { LabelFunc = () => SoftpanelResources.Methods.EVM() });
            AddValue(new LocalLabel("MaxLabel") { LabelFunc = () => SoftpanelResources.Methods.Max() });
            AddValue(new LocalLabel("AverageLabel") { LabelFunc = () => SoftpanelResources.Methods.Average() });
            AddValue(new LocalLabel("AvgLabel") { LabelFunc = () => SoftpanelResources.Methods.Avg() });
            AddValue(new LocalLabel("RmsLabel") { LabelFunc = () => SoftpanelResources.Methods.RmsUpperCase() });
            AddValue(new LocalLabel("PeakLabel") { LabelFunc = () => SoftpanelResources.Methods.Peak() });
            AddValue(new LocalLabel("Evm95PercentileLabel") { LabelFunc = () => SoftpanelResources.Methods.EVM95Percentile() });
            AddValue(new LocalLabel("MagnitudeErrorLabel") { LabelFunc = () => SoftpanelResources.Methods.MagnitudeError() });
            AddValue(new LocalLabel("PhaseErrorLabel") { LabelFunc = () => SoftpanelResources.Methods.PhaseError() });
            AddValue(new LocalLabel("PhaseErrorTwoLinesLabel") { LabelFunc = () => SoftpanelResources.Methods.PhaseErrorTwoLines() });
            AddValue(new LocalLabel("RmsPhaseErrorLabel") { LabelFunc = () => SoftpanelResources.Methods.RMSPhaseError() });
            AddValue(new LocalLabel("RmsLfPhaseErrorLabel") { LabelFunc = () => SoftpanelResources.Methods.RmsLfPhaseError() });
            AddValue(new LocalLabel("PeakPhaseErrorLabel") { LabelFunc = () => SoftpanelResources.Methods.PeakLfPhaseError() });
            AddValue(new LocalLabel("FrequencyErrorLabel") { LabelFunc = () => SoftpanelResources.Methods.FrequencyError() });
            AddValue(new LocalLabel("IqOrigOffsLabel") { LabelFunc = () => SoftpanelResources.Methods.IqOrigOffs() });
            AddValue(new LocalLabel("IqOriginOffsetLabel") { LabelFunc = () => SoftpanelResources.Methods.IQOriginOffset() });
            AddValue(new LocalLabel("T0OffsetLabel") { LabelFunc = () => SoftpanelResources.Methods.T0Offset() });
            AddValue(new LocalLabel("T0OffsetSecLabel") { LabelFunc = () => SoftpanelResources.Methods.T0OffsetSec() });
            AddValue(new LocalLabel("T0OffsetSymbLabel") { LabelFunc = () => SoftpanelResources.Methods.T0OffsetSymb() });
            AddValue(new LocalLabel("AmplDroopLabel") { LabelFunc = () => SoftpanelResources.Methods.AmplDroop() });
            AddValue(new LocalLabel("AmplitudeDroopLabel") { LabelFunc = () => SoftpanelResources.Methods.AmplitudeDroop() });
            AddValue(new LocalLabel("AmPmOffsLabel") { LabelFunc = () => SoftpanelResources.Methods.AmPmOffs() });
            AddValue(new LocalLabel("AmPmOffsetLabel") { LabelFunc = () => SoftpanelResources.Methods.AmPmOffset() });
            AddValue(new LocalLabel("AmPmOffsetSecLabel") { LabelFunc = () => SoftpanelResources.Methods.AmPmOffsetSec() });
            AddValue(new LocalLabel("AmPmOffsetSymbLabel") { LabelFunc = () => SoftpanelResources.Methods.AmPmOffsetSymb() });
            AddValue(new LocalLabel("ModSchemeLabel") { LabelFunc = () => SoftpanelResources.Methods.ModScheme() });
            AddValue(new LocalLabel("ModulationSchemeLabel") { LabelFunc = () => SoftpanelResources.Methods.ModulationScheme() });
            AddValue(new LocalLabel("TscLabel") { LabelFunc = () => SoftpanelResources.Methods.Tsc() });

            #endregion

            #region Evm Limit Failure

            // Indices 0 to 6 select positions in the limit result list read by
            // IsFailIndicatorVisible; the marker text is "F" only when that position holds 1.0 and
            // empty otherwise, and it is always styled with a red fill.
            AddValue(new ResultValueEx("IsRmsEvmPass")
            {
                GetFunction = () => IsFailIndicatorVisible(0) ? "F" : string.Empty,
                StyleFunc = FilledColorMethods.Red
            });

            AddValue(new ResultValueEx("IsPeakEvmPass")
            {
                GetFunction = () => IsFailIndicatorVisible(1) ? "F" : string.Empty,
                StyleFunc = FilledColorMethods.Red
            });

            AddValue(new ResultValueEx("Is95PercentileEvmPass")
            {
                GetFunction = () => IsFailIndicatorVisible(2) ? "F" : string.Empty,
                StyleFunc = FilledColorMethods.Red
            });

            AddValue(new ResultValueEx("IsIqOriginOffsetPass")
            {
                GetFunction = () => IsFailIndicatorVisible(3) ? "F" : string.Empty,
                StyleFunc = FilledColorMethods.Red
            });

            AddValue(new ResultValueEx("IsFrequencyErrorPass")
            {
                GetFunction = () => IsFailIndicatorVisible(4) ? "F" : string.Empty,
                StyleFunc = FilledColorMethods.Red
            });

            AddValue(new ResultValueEx("IsRmsPhaseErrorPass")
            {
                GetFunction = () => IsFailIndicatorVisible(5) ? "F" : string.Empty,
                StyleFunc = FilledColorMethods.Red
            });

            AddValue(new ResultValueEx("IsPeakPhaseErrorPass")
            {
                GetFunction = () => IsFailIndicatorVisible(6) ? "F" : string.Empty,
                StyleFunc = FilledColorMethods.Red
            });

            #endregion
        }

        #endregion

        #region method

        /// <summary>
        /// Returns true only when the limit-test flag is on, the trace array exists, element 25 of
        /// it has data, the index is inside that data, and the entry there equals 1.0; every other
        /// case returns false and hides the marker.
        /// </summary>
        private bool IsFailIndicatorVisible(int index)
        {
            // With the limit-test flag off, no failure marker is shown whatever the trace data
            // holds.
            var limitTestParameter = Data.SafeGet<IBooleanParameter>("LimistTest");
            if (limitTestParameter.Value == false)
            {
                return false;
            }

            // A missing array or an empty list at element 25 means no results yet, so the marker
            // stays hidden.
            var traceArray = Data.SafeGet<SAListParameterArray<double>>("TraceArray");
            if (traceArray == null || traceArray[25].Value.Length == 0)
            {
                return false;
            }

            // Out-of-range indices are treated as passing rather than throwing.
            if (index < 0 || index >= traceArray[25].Value.Length)
            {
                return false;
            }

            var value = traceArray[25].Value[index];
            // Exact comparison with 1.0, so any other value, including 0.0, counts as not failed.
            return value == 1.0;
        }

        private string GetFixedUnitFormattedValue(double value, string unit)
        {
            // If the converter yields "1.23" for the value and the unit is "%", the result is
            // "1.23 %".
            return _noUnitValueConverter.ConvertToString(value) + " " + unit;
        }

        private string GetLocationString(double location)
        {
            // Uses the default double format of the current culture with no unit attached.
            return location.ToString();
        }

        private string GetAtSymbString()
        {
            // Joins the two localized resources with a single space.
            return $"{SoftpanelResources.At} {SoftpanelResources.SymbolUnit}";
        }

        private string GetTimeString(string key)
        {
            var time = Data.SafeGet<IDoubleParameter>(key);
            // A value of -999.0 or lower displays as "---"; anything above goes through the time
            // converter.
            return time.Value > -999.0 ? _timeValueConverter.ConvertToString(time.Value) : "---";
        }

        private string GetSymbolString(double symbol)
        {
            // For example, 2.5 becomes "2.5000" followed by a space and the symbol unit, while
            // -999.0 or lower becomes "---".
            return symbol > -999.0 ? symbol.ToString("F4") + " " + SoftpanelResources.SymbolUnit : "---";
        }

        private string GetTscString(int tsc, string modSchemeStr)
        {
            var result = "---";
            // The int is compared with a double here, so a TSC of -999 or lower leaves the result
            // as "---".
            if (tsc > -999.0)
            {
                result = tsc.ToString();
                // Scheme names are matched exactly; any other scheme, including null, keeps the
                // plain number set above.
                if (modSchemeStr == "NB AQPSK")
                {
                    //The TSC = Tail bits + 100000 * TscSet + 1000 * Head bits + 100 * TscId
                    //For TscId, Cannot distinguish between Sets, and cannot distinguish between Tail bits and Head bits.
                    //For TscSet, Cannot distinguish between Tail bits and Head bits.
                    int tscSet = tsc / 100000;
                    // For tsc 203405: tscSet is 2, bits is 3, id is 4 and head is 5, giving "3 ("
                    // + Set + "2), 5 (" + Set + "4)"; the digit splits assume each part fits its
                    // decimal position.
                    int bits = (tsc - tscSet * 100000) / 1000;
                    int id = (tsc - tscSet * 100000 - bits * 1000) / 100;
                    int head = (tsc - tscSet * 100000 - bits * 1000 - id * 100);

                    // The set label is placed directly before the number, so any spacing must come
                    // from the resource text.
                    string set = " (" + SoftpanelResources.Set;
                    result = bits.ToString() + set + tscSet.ToString() + "), " + head.ToString() + set + id.ToString() + ")";
                }
                else if (modSchemeStr == "NB GMSK")
                {
                    // Values of 200 or more are taken as set 2 with 200 removed, so 205 shows as 5
                    // in set 2 and 7 as 7 in set 1.
                    int tscSet = 1;
                    if (tsc >= 200) { tscSet = 2; tsc -= 200; }
                    string set = " (" + SoftpanelResources.Set;
                    result = tsc.ToString() + set + tscSet.ToString() + ")";
                }
            }
            // Either the sentinel "---", the plain number, or one of the decoded forms above.
            return result;
        }

        #endregion

        #region override property

        /// <summary>
        /// Returns the generic argument, so each closed type of this model reports the view type it
        /// was created for.
        /// </summary>
        protected override Type ViewType { get { return typeof(T); } }

        #endregion
    }
}
