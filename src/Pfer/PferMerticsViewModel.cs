/*
 * Builds the result table for a phase and frequency error measurement. The constructor looks up
 * each measurement parameter once and registers a named value whose getter formats that
 * parameter's current reading. It also adds localized captions and three red fail flags. Getters
 * run later, whenever the view asks for them, so they read live parameter values rather than a
 * snapshot. The private helpers turn a reading into display text and show dashes when the reading
 * matches a sentinel such as -999. The view class comes from the type argument T.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Agilent.SA.Vsa;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;

using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common;
using Xsa.Presentation.Controls;
using Xsa.Presentation.Graph;


namespace Xsa.Presentation.Pfer
{
    internal sealed class PferMerticsViewModel<T> : ResultViewModelEx where T : View
    {
        /// <summary>
        /// Converters shared by the formatting helpers; each is built once in the constructor and
        /// reused on every refresh.
        /// </summary>
        private ValueConverter _noUnitValueConverter;
        private ValueConverter _frequencyValueConverter;
        private ValueConverter _timeUnitConverter;

        public PferMerticsViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, string resultName, Func<string> windowTitleFunc)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The converters are created before any value is registered, because every getter
            // below formats through them.
            this._noUnitValueConverter = new NumericConverter(Units.NoUnits, 2);
            this._frequencyValueConverter = new NumericConverter(new Units("Hz,mHz,µHz,kHz"), 3);
            this._timeUnitConverter = new TimeConverter(3);
            base.ResultName = resultName;
            base.Initialize();
            // The title label is computed on demand through the base's GetWindowTitle, while Name
            // uses the caller's function directly, so the two texts can differ.
            this.WindowTitle.LabelFunc = delegate ()
            {
                return base.GetWindowTitle(windowTitleFunc);
            };
            base.Name.GetFunction = windowTitleFunc;
            // Each parameter is fetched once here and captured by its getter, which reads .Value
            // at display time. A reading within epsilon of -999 shows as "--- °"; any other
            // reading is formatted by the no-unit converter and followed by " °".
            IDoubleParameter maxRmsPhaseError = base.Data.SafeGet<IDoubleParameter>("Maximum RMS Phase Error");
            base.AddValue(new ResultValueEx("MaxRmsPhaseError")
            {
                GetFunction = () => this.GetFixedUnitFormattedValue(maxRmsPhaseError.Value, "°")
            });
            IDoubleParameter rmsPhaseError = base.Data.SafeGet<IDoubleParameter>("Average RMS Phase Error");
            base.AddValue(new ResultValueEx("AvgRmsPhaseError")
            {
                GetFunction = () => this.GetFixedUnitFormattedValue(rmsPhaseError.Value, "°")
            });
            IDoubleParameter maxPeakPhaseError = base.Data.SafeGet<IDoubleParameter>("Maximum Peak Phase Error");
            base.AddValue(new ResultValueEx("MaxPeakPhaseError")
            {
                GetFunction = () => this.GetFixedUnitFormattedValue(maxPeakPhaseError.Value, "°")
            });
            // Symbol positions go through GetBitInfo, which prints the raw double with no unit, so
            // a position of 42 appears as "42".
            IDoubleParameter maxPeakPhaseErrSymbol = base.Data.SafeGet<IDoubleParameter>("Maximum Peak Phase Error Symbol Position");
            base.AddValue(new ResultValueEx("MaxPeakPhaseErrorBitNumber")
            {
                GetFunction = () => this.GetBitInfo(maxPeakPhaseErrSymbol.Value)
            });
            // This entry depends on no parameter; it only yields the localized "at" and "bit"
            // captions joined by a space.
            base.AddValue(new ResultValueEx("PeakPhaseErrorAtBit")
            {
                GetFunction = () => this.GetAtBitString()
            });
            IDoubleParameter avgPeakPhaseError = base.Data.SafeGet<IDoubleParameter>("Average Peak Phase Error");
            base.AddValue(new ResultValueEx("AvgPeakPhaseError")
            {
                GetFunction = () => this.GetFixedUnitFormattedValue(avgPeakPhaseError.Value, "°")
            });
            IDoubleParameter avgPeakPhaseErrSymbol = base.Data.SafeGet<IDoubleParameter>("Average Peak Phase Error Symbol Position");
            base.AddValue(new ResultValueEx("AvgPeakPhaseErrorBitNumber")
            {
                GetFunction = () => this.GetBitInfo(avgPeakPhaseErrSymbol.Value)
            });
            // Frequency errors use a different sentinel (-9990000000.0) from the other readings,
            // and no unit is appended here, unlike the degree and dBc entries.
            IDoubleParameter maxFreqError = base.Data.SafeGet<IDoubleParameter>("Maximum Frequency Error");
            base.AddValue(new ResultValueEx("MaxFreqError")
            {
                GetFunction = () => this.GetFreqUnitFormattedValue(maxFreqError.Value)
            });
            IDoubleParameter avgFreqError = base.Data.SafeGet<IDoubleParameter>("Average Frequency Error");
            base.AddValue(new ResultValueEx("AvgFreqError")
            {
                GetFunction = () => this.GetFreqUnitFormattedValue(avgFreqError.Value)
            });
            IDoubleParameter maxIqOffset = base.Data.SafeGet<IDoubleParameter>("Maximum I/Q Origin Offset");
            base.AddValue(new ResultValueEx("MaxIQOffset")
            {
                GetFunction = () => this.GetFixedUnitFormattedValue(maxIqOffset.Value, "dBc")
            });
            // The average offset reads the parameter named without "Average", unlike the other
            // average entries.
            IDoubleParameter avgIqOffset = base.Data.SafeGet<IDoubleParameter>("I/Q Origin Offset");
            base.AddValue(new ResultValueEx("AvgIQOffset")
            {
                GetFunction = () => this.GetFixedUnitFormattedValue(avgIqOffset.Value, "dBc")
            });
            // T0 offsets look up their parameter by key on every call instead of capturing it
            // here; see GetT0OffsetValue.
            base.AddValue(new ResultValueEx("MaxT0Offset")
            {
                GetFunction = () => this.GetT0OffsetValue("Maximum T0 Offset")
            });
            base.AddValue(new ResultValueEx("AvgT0Offset")
            {
                GetFunction = () => this.GetT0OffsetValue("Average T0 Offset")
            });
            // Burst Sync is captured once, but TscAutoDetected is fetched inside the getter on
            // each call.
            IEnumParameter burstSyncType = base.Data.SafeGet<IEnumParameter>("Burst Sync");
            base.AddValue(new ResultValueEx("TSC")
            {
                GetFunction = delegate ()
                {
                    int value = base.Data.SafeGet<IIntParameter>("TscAutoDetected").Value;
                    // Dashes appear when sync is off or the detected value is -999; otherwise the
                    // int itself is returned boxed, leaving its formatting to the view. Example:
                    // sync on with 3 detected gives 3, while sync off gives "---" whatever was
                    // detected.
                    if ((GsmBurstSyncType)burstSyncType.Value == GsmBurstSyncType.Off || value == -999)
                    {
                        return "---";
                    }
                    return value;
                }
            });
            // Captions for the table; each entry's text comes from a localized resource method
            // rather than from a parameter.
            base.AddValue(new LocalLabel("RmsPhaseErrorLabel")
            {
                LabelFunc = SoftpanelResources.Methods.RMSPhaseErrorTwoLines
            });
            base.AddValue(new LocalLabel("PeakPhaseErrorLabel")
            {
                LabelFunc = SoftpanelResources.Methods.PeakPhaseErrorTwoLines
            });
            base.AddValue(new LocalLabel("MaxLabel")
            {
                LabelFunc = SoftpanelResources.Methods.Max
            });
            base.AddValue(new LocalLabel("AverageLabel")
            {
                LabelFunc = SoftpanelResources.Methods.Average
            });
            base.AddValue(new LocalLabel("AvgLabel")
            {
                LabelFunc = SoftpanelResources.Methods.Avg
            });
            base.AddValue(new LocalLabel("PhaseErrorLabel")
            {
                LabelFunc = SoftpanelResources.Methods.PhaseError
            });
            base.AddValue(new LocalLabel("RmsLabel")
            {
                LabelFunc = SoftpanelResources.Methods.RmsUpperCase
            });
            base.AddValue(new LocalLabel("PeakLabel")
            {
                LabelFunc = SoftpanelResources.Methods.Peak
            });
            base.AddValue(new LocalLabel("FreqErrorLabel")
            {
                LabelFunc = SoftpanelResources.Methods.FreqError
            });
            base.AddValue(new LocalLabel("IQOffsetLabel")
            {
                LabelFunc = SoftpanelResources.Methods.IQOffset
            });
            base.AddValue(new LocalLabel("T0OffsetLabel")
            {
                LabelFunc = SoftpanelResources.Methods.T0Offset
            });
            base.AddValue(new LocalLabel("TSCLabel")
            {
                LabelFunc = SoftpanelResources.Methods.Tsc
            });
            // SafeGetIfExists is used for the limit and pass/fail flags, unlike the readings
            // above. Each fail entry always returns "F" in red; only its visibility changes,
            // through the modifier.
            IBooleanParameter limitTestOn = base.Data.SafeGetIfExists<IBooleanParameter>("Limit Test");
            IBooleanParameter passFail = base.Data.SafeGetIfExists<IBooleanParameter>("PassFailRmsPhaseErr");
            base.AddValue(new ResultValueEx("IsMaxRmsPhaseErrorPass")
            {
                GetFunction = () => "F",
                Modifier = PferMerticsViewModel<T>.CreateFailIndicator(passFail, limitTestOn),
                StyleFunc = FilledColorMethods.Red
            });
            // Reassigning passFail does not touch the previous entry's modifier, because
            // CreateFailIndicator received the old reference as an argument, so each closure holds
            // its own flag. Capturing passFail directly in a lambda would make all three entries
            // read the last flag.
            passFail = base.Data.SafeGetIfExists<IBooleanParameter>("PassFailPeakPhaseErr");
            base.AddValue(new ResultValueEx("IsMaxPeakPhaseErrorPass")
            {
                GetFunction = () => "F",
                Modifier = PferMerticsViewModel<T>.CreateFailIndicator(passFail, limitTestOn),
                StyleFunc = FilledColorMethods.Red
            });
            passFail = base.Data.SafeGetIfExists<IBooleanParameter>("PassFailFreqErr");
            base.AddValue(new ResultValueEx("IsMaxFreqErrorPass")
            {
                GetFunction = () => "F",
                Modifier = PferMerticsViewModel<T>.CreateFailIndicator(passFail, limitTestOn),
                StyleFunc = FilledColorMethods.Red
            });
        }

        /// <summary>
        /// Readings within the comparison epsilon of -999 become dashes with the unit kept. Other
        /// readings are formatted by the no-unit converter, and the caller's unit is appended after
        /// a space, e.g. "dBc".
        /// </summary>
        private string GetFixedUnitFormattedValue(double value, string unit)
        {
            if (CompareUtil.CompareEqualsEps(value, -999.0))
            {
                return "--- " + unit;
            }
            return this._noUnitValueConverter.ConvertToString(value) + " " + unit;
        }

        /// <summary>
        /// Uses a greater-than test, not an epsilon match, so any reading at or below -999 shows
        /// dashes followed by the localized seconds symbol. Larger readings are shown exactly as
        /// the time converter returns them, with nothing appended.
        /// </summary>
        private string GetT0OffsetValue(string key)
        {
            IDoubleParameter parameter = base.Data.SafeGet<IDoubleParameter>(key);
            if (parameter.Value > -999.0)
            {
                return this._timeUnitConverter.ConvertToString(parameter.Value);
            }
            return "--- " + SoftpanelResources.SmallS;
        }

        /// <summary>
        /// A reading matching -9990000000.0 within epsilon gives "--- Hz"; any other is returned as
        /// the frequency converter renders it.
        /// </summary>
        private string GetFreqUnitFormattedValue(double value)
        {
            if (CompareUtil.CompareEqualsEps(value, -9990000000.0))
            {
                return "--- Hz";
            }
            return this._frequencyValueConverter.ConvertToString(value);
        }

        /// <summary>
        /// double.ToString uses the current culture and prints whole values without decimals, so
        /// 87.0 becomes "87"; the dash text keeps a trailing space.
        /// </summary>
        private string GetBitInfo(double bitNumber)
        {
            if (!CompareUtil.CompareEqualsEps(bitNumber, -999.0))
            {
                return bitNumber.ToString();
            }
            return "--- ";
        }

        private string GetAtBitString()
        {
            return string.Format("{0} {1}", SoftpanelResources.At, SoftpanelResources.BitLowerCase);
        }

        /// <summary>
        /// The view built for this model is the type argument T, so the caller's choice of T
        /// selects the view.
        /// </summary>
        protected override Type ViewType
        {
            get
            {
                return typeof(T);
            }
        }

        /// <summary>
        /// Builds a modifier that shows the fail flag only when the limit test is on and the pass
        /// flag is false. Example: limit on with pass false makes it visible, while pass true or
        /// limit off hides it. Both parameters are also handed to the modifier in the object array
        /// next to the delegate.
        /// </summary>
        private static ValueModifier<ResultValueEx> CreateFailIndicator(IBooleanParameter passFail, IBooleanParameter limitTestOn)
        {
            return new ValueModifier<ResultValueEx>(delegate (ResultValueEx value)
            {
                value.IsVisible = (!passFail.Value && limitTestOn.Value);
            }, new object[]
            {
                passFail,
                limitTestOn
            });
        }
    }
}
