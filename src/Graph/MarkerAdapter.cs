/*
 * Exposes a graph's markers by reading per-marker parameter arrays from a data dictionary and
 * turning the raw values into modes, trace numbers, positions and display strings. Keys decides
 * which dictionary entry backs each property, and an empty key name makes the matching getter
 * return a neutral value instead of reading. Array indexes are zero-based, while SelectedMarker
 * and ReferenceTo hold one-based marker numbers, so callers subtract 1 before indexing. The
 * Set*Properties methods wire result and input values with lazy label and text functions plus a
 * ValueModifier whose action refreshes visibility. UpdateMarkerInfo gathers the per-marker getters
 * into one MarkerInfo, and GetYString formats amplitudes through one static parameter that is
 * reset at the start of each call.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// Nearly every accessor is virtual and reaches the dictionary only through Keys, so a subclass
    /// can remap key names or replace single getters and the composite methods such as
    /// UpdateMarkerInfo and GetYString pick up the change.
    /// </summary>
    public class MarkerAdapter
    {
        #region Pubic Constants

        public const string MarkerX = "MarkerX";
        public const string MarkerY = "MarkerY";
        public const string MarkerZ = "MarkerZ";
        public const string InputMarkerX = "InputMarkerX";
        public const string InputMarkerY = "InputMarkerY";

        #endregion

        #region Protected Variables

        /// <summary>
        /// Template of key names that the constructor clones. Entries set to string.Empty mark
        /// features that this adapter treats as absent, so GetWing returns Off, band widths read as
        /// 0 and continuous peak and cross line read as false. X and XSetter name the same array,
        /// and GraphY shares the Y array, while GraphX reads a separate absolute-position array.
        /// </summary>
        protected static KeyNames DefaultKeyNames = new KeyNames
        {
            SelectedMarker = "SelectedMarker",
            Mode = "MarkerTypeEnum",
            ReferenceTo = "ReferenceTo",
            XPoint = "MarkerXPosition",
            X = "MarkerXValue",
            Y = "MarkerYValue",
            Z = string.Empty,
            XSetter = "MarkerXValue",
            GraphX = "MarkerAbsX",
            GraphY = "MarkerYValue",
            TableY = string.Empty,
            State = "MarkerState",
            TraceNumber = "MarkerTraceEnum",
            ContinuousPeak = string.Empty,
            Function = string.Empty,
            BandLeft = string.Empty,
            BandRight = string.Empty,
            FunctionWidth = string.Empty,
            DrawCrossLine = string.Empty,
            ZeroDelta = "ZeroDeltaAction",
            SettingsDiagram = "SettingsDiagram"
        };

        /// <summary>
        /// Both properties are assigned once in the constructor, and Dictionary is the Data of the
        /// view data that was passed in.
        /// </summary>
        protected IViewDataEx ViewData { get; private set; }
        protected IDataDictionary Dictionary { get; private set; }

        protected IMeasurementEx Measurement
        {
            get { return ViewData == null ? null : ViewData.Measurement; }
        }

        /// <summary>
        /// Looked up once in the constructor. Every modifier action checks it first and returns
        /// early while display is disabled, which leaves the current visibility unchanged.
        /// </summary>
        protected IBooleanParameter DisplayEnable;

        /// <summary>
        /// Static, so all adapters share it. ResetMarkerYParameter presets it back to the 50.0
        /// default before each amplitude is formatted.
        /// </summary>
        protected static IImpedanceParameter Impedance = new ImpedanceParameter
        {
            DefaultValue = 50.0,
            Value = 50.0
        };

        /// <summary>
        /// Shared default unit for the scratch marker Y parameter. It is preset to dBm before each
        /// formatting pass.
        /// </summary>
        protected static IAmplitudeUnitParameter AmplitudeUnit = new AmplitudeUnitParameter(null)
        {
            DefaultValue = AntennaAmplitudeUnit.dBm,
            Value = AntennaAmplitudeUnit.dBm
        };

        protected static IMarkerYParameter IMarkerYParameter = new MarkerYParameter
        {
            FormatString = "{0:A4}dBm",
            Impedance = Impedance,
            AmplitudeUnit = AmplitudeUnit,
            NanAllowed = true
        };

        public bool IsMarkerZ;

        /// <summary>
        /// Density suffix for voltage, current and field units. GetFuncUnit and
        /// GetRelativeYUnitString append it, where power-like units get "/Hz" instead.
        /// </summary>
        private const string SqrtHertz = "/√Hz";

        #endregion

        #region Public Properties

        /// <summary>
        /// Set to Linear in the constructor.
        /// </summary>
        public ScaleType XScaleType { get; set; }

        /// <summary>
        /// Stays null when the constructor gets createKeys false. In that case it must be assigned
        /// before any getter runs, because each getter dereferences it.
        /// </summary>
        public KeyNames Keys { get; protected set; }

        /// <summary>
        /// Turns a raw mode enum value into a MarkerMode. When it is null, GetMode casts the raw
        /// value directly.
        /// </summary>
        public Func<int, MarkerMode> ModeConverter { get; set; }

        /// <summary>
        /// Null by default, so GetWing casts the raw function value straight to MarkerWingType.
        /// </summary>
        public Func<int, MarkerWingType> WingTypeConverter { get; set; }

        /// <summary>
        /// Turns the stored trace value into a zero-based trace number. A negative result means the
        /// marker is tied to no trace, and GetMode and GetSelectedNumber rely on that.
        /// </summary>
        public Func<int, int> TraceNumberConverter { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Dereferences viewData immediately, so a null argument throws here rather than later.
        /// </summary>
        public MarkerAdapter(IViewDataEx viewData, bool createKeys = true)
        {
            ViewData = viewData;
            Dictionary = viewData.Data;
            XScaleType = ScaleType.Linear;

            if (createKeys)
            {
                // Cloning lets each instance change its own key names without altering the shared
                // static template.
                Keys = (KeyNames) DefaultKeyNames.Clone();
            }
            // The raw values map as 1 to Normal, 2 to Delta and 4 to Off. Any other value, for
            // example 3, fails a debug assertion and is treated as Off.
            ModeConverter = mode =>
            {
                switch (mode)
                {
                    case 1:
                        return MarkerMode.Normal;
                    case 2:
                        return MarkerMode.Delta;
                    case 4:
                        return MarkerMode.Off;
                    default:
                        AssertUtil.DebugAssert(typeof (MarkerAdapter).ToString(), false, "Unknown MarkerType type", "Unknown MarkerType type: " + mode);
                        return MarkerMode.Off;
                }
            };
            WingTypeConverter = null;

            // The stored trace value is one-based, so a raw 1 becomes trace 0. A raw 0 becomes -1,
            // which marks the marker as trace-less.
            TraceNumberConverter = n => n - 1;

            // Read once here. Later changes are noticed because the parameter is passed to each
            // ValueModifier, not through a new lookup.
            DisplayEnable = Dictionary.SafeGet<IBooleanParameter>("DisplayEnable");
        }

        protected bool IsDisplayEnabled()
        {
            // Assumes DisplayEnable was found in the constructor, because a null parameter would
            // throw here.
            return DisplayEnable.Value;
        }

        /// <summary>
        /// Called at the start of GetYString so that a unit, impedance or format set while
        /// formatting one marker cannot carry over to the next.
        /// </summary>
        protected static void ResetMarkerYParameter()
        {
            IMarkerYParameter.FormatString = "{0:A4}dBm";
            IMarkerYParameter.Impedance.Preset();
            IMarkerYParameter.AmplitudeUnit.Preset();
        }

        /// <summary>
        /// Remembers the last valid one-based selection. GetSelectedNumber falls back to it when
        /// the dictionary's selection points at a marker with no trace.
        /// </summary>
        private int _selectedNumber = 1;
        /// <summary>
        /// Returns the dictionary's selection when that marker has a trace, and caches it.
        /// Otherwise it keeps the cached number if that is still valid, or else picks the lowest
        /// marker that has a trace and is not Off, or 1 if none qualify. For example, if selected
        /// marker 3 is trace-less and cached marker 2 is valid, the result is 2.
        /// </summary>
        public virtual int GetSelectedNumber()
        {
            if (Dictionary == null) return 1;

            // Determines if the selected number is valid.
            var selectedNumber = Dictionary.SafeGet<IIntParameter>(Keys.SelectedMarker).Value;
            // Validity depends only on having a trace number of 0 or more. The selected marker's
            // mode is not checked at this point.
            if (GetTraceNumber(selectedNumber - 1) >= 0)
            {
                _selectedNumber = selectedNumber;
                return selectedNumber;
            }

            // If _selectedNumber contains an invalid value, determines a defalt value.
            // Selects the smallest number of currently active marker.
            // If there are no currently active markes, select marker 1.
            if (GetTraceNumber(_selectedNumber - 1) < 0)
            {
                // The search below starts from 1, so 1 is the result when no marker qualifies.
                _selectedNumber = 1;

                var markerCount = GetNumberOfMarkers();
                for (var whichMarker = 1; whichMarker <= markerCount; whichMarker++)
                {
                    var tn = GetTraceNumber(whichMarker - 1);
                    if (tn >= 0 && GetMode(whichMarker - 1) != MarkerMode.Off)
                    {
                        _selectedNumber = whichMarker;
                        break;
                    }
                }
            }

            return _selectedNumber;
        }

        /// <summary>
        /// The marker count is the length of the State array. It is 0 when there is no dictionary.
        /// </summary>
        public virtual int GetNumberOfMarkers()
        {
            if (Dictionary == null) return 0;

            var states = Dictionary.SafeGet<IBooleanParameterArray>(Keys.State);
            return states.Size;
        }

        /// <summary>
        /// Returns false when no key is configured or the dictionary lacks the entry, so cross
        /// lines stay optional per measurement.
        /// </summary>
        public virtual bool GetDrawCrossLine(int index)
        {
            if (Keys.DrawCrossLine == string.Empty ||
                    !Dictionary.Contains(Keys.DrawCrossLine))
            {
                return false;
            }

            var array = Dictionary.SafeGet<IBooleanParameterArray>(Keys.DrawCrossLine);
            return array[index].Value;
        }

        public virtual MarkerMode GetMode(int index)
        {
            // A trace-less marker counts as Off without reading the mode array, so the selected
            // entry there never affects it.
            if (GetTraceNumber(index) == -1)
                return MarkerMode.Off;

            var modeEnumParameterArray = Dictionary.SafeGet<IEnumParameterArray>(Keys.Mode);
            var value = modeEnumParameterArray[index].Value;
            return ModeConverter == null ? (MarkerMode) value : ModeConverter((int) value);
        }
        /// <summary>
        /// Adds the dictionary's "Frequency Offset" only when "Span" exists and is positive. For
        /// example, with an absolute x of 1.00 GHz, an offset of 10 MHz and a span of 100 MHz the
        /// result is 1.01 GHz, while a span of 0 leaves it at 1.00 GHz.
        /// </summary>
        public virtual double GetGraphX(int index)
        {
            var delta = 0.0;
            if (Dictionary.Contains("Span") &&
                Dictionary.SafeGet<IDoubleParameter>("Span").Value > 0 &&
                Dictionary.Contains("Frequency Offset"))
            {
                delta = Dictionary.SafeGet<IDoubleParameter>("Frequency Offset").Value;
            }

            // With no GraphX key the adapter falls back to the X value plus the same offset.
            if (string.IsNullOrEmpty(Keys.GraphX))
                return GetX(index) + delta;

            if (Dictionary.Contains(Keys.GraphX))
            {
                var arr = Dictionary.SafeGet<IDoubleParameterArray>(Keys.GraphX);
                return arr[index].Value + delta;
            }

            // A configured GraphX key that is missing from the dictionary yields NaN rather than
            // throwing.
            return double.NaN;
        }

        public virtual double GetX(int index)
        {
            return Dictionary.SafeGet<IDoubleParameterArray>(Keys.X)[index].Value;
        }

        /// <summary>
        /// Uses the parameter's own formatting, so units and prefixes come from the X array rather
        /// than from this class.
        /// </summary>
        protected virtual string GetXFormattedValue(int index)
        {
            return Dictionary.SafeGet<IDoubleParameterArray>(Keys.X)[index].FormattedValue;
        }

        /// <summary>
        /// Sets the marker to the given value.
        /// </summary>
        /// <param name="index">Marker index</param>
        /// <param name="val">Marker value</param>
        public virtual void SetX(int index, double val)
        {
            // Delta markers store x relative to their reference marker, whose one-based
            // ReferenceTo is turned into an index. For example, a reference at graph x 1.00 GHz
            // and a requested 1.05 GHz store 0.05 GHz in XSetter. The reference position comes
            // from GetGraphX, so it includes any frequency offset.
            if (MarkerInfo.IsDelta(GetMode(index)))
            {
                var referenceX = GetGraphX(GetReferenceTo(index) - 1);

                val -= referenceX;
            }

            Dictionary.SafeGet<IDoubleParameterArray>(Keys.XSetter)[index].Value = val;
        }

        /// <summary>
        /// Only Fixed markers accept a y value. For every other mode the call does nothing and
        /// raises no error.
        /// </summary>
        public virtual void SetY(int index, double value)
        {
            if (GetMode(index) == MarkerMode.Fixed)
                Dictionary.SafeGet<IDoubleParameterArray>(Keys.Y)[index].Value = value;
        }

        /// <summary>
        /// Reads the array named by Keys.ZIndex, which the default key template leaves unset.
        /// </summary>
        public virtual int GetZIndex(int index)
        {
            return Dictionary.SafeGet<IIntParameterArray>(Keys.ZIndex)[index].Value;
        }
        public virtual void SetZIndex(int index, double value)
        {
            // Convert.ToInt32 rounds to the nearest integer and sends halves to the even
            // neighbour, so 2.5 becomes 2 and 3.5 becomes 4. Values outside the int range throw
            // OverflowException.
            Dictionary.SafeGet<IIntParameterArray>(Keys.ZIndex)[index].Value = Convert.ToInt32(value);
        }

        public virtual double GetGraphY(int index)
        {
            // CP-2123: This function was used multiple time in real time refresh and it
            // caused lot of performance issue. So CommonMarkerDataHandler introduced which
            // has cached mkr y values which is filled once in deseralize function only.
            var markerDataHandler = Measurement.GetInterface<ICommonMarkerDataHandler>();
            // The cached handler wins when the measurement provides one. Otherwise the adapter
            // reads the GraphY array directly.
            if (markerDataHandler != null)
            {
                return markerDataHandler.GetMarkerAbsYPosition(index);
            }
            return Dictionary.SafeGet<IDoubleParameterArray>(Keys.GraphY)[index].Value;
        }

        /// <summary>
        /// Holds the marker's point index as a double, and UpdateMarkerInfo truncates it to an int.
        /// </summary>
        public virtual double GetXPoint(int index)
        {
            return Dictionary.SafeGet<IDoubleParameterArray>(Keys.XPoint)[index].Value;
        }

        /// <summary>
        /// Returns 0 when no BandLeft key is configured, so markers without a band draw no left
        /// width.
        /// </summary>
        public virtual double GetLeftWidth(int index)
        {
            if (Keys.BandLeft == string.Empty)
                return 0;

            return Dictionary.SafeGet<IDoubleParameterArray>(Keys.BandLeft)[index].Value;
        }

        public virtual void SetLeftWidth(int index, double value)
        {
            // The setter ignores the value when there is no band key, just as the getter returns 0
            // in that case.
            if (Keys.BandLeft == string.Empty)
                return;

            Dictionary.SafeGet<IDoubleParameterArray>(Keys.BandLeft)[index].Value = value;
        }

        /// <summary>
        /// Returns 0 when no BandRight key is configured, matching GetLeftWidth.
        /// </summary>
        public virtual double GetRightWidth(int index)
        {
            if (Keys.BandRight == string.Empty)
                return 0;

            return Dictionary.SafeGet<IDoubleParameterArray>(Keys.BandRight)[index].Value;
        }

        public virtual void SetRightWidth(int index, double value)
        {
            // Does nothing when no BandRight key is configured.
            if (Keys.BandRight == string.Empty)
                return;

            Dictionary.SafeGet<IDoubleParameterArray>(Keys.BandRight)[index].Value = value;
        }

        /// <summary>
        /// Returns a one-based marker number. Callers subtract 1 before they pass it as an index.
        /// </summary>
        public virtual int GetReferenceTo(int index)
        {
            return Dictionary.SafeGet<IIntParameterArray>(Keys.ReferenceTo)[index].Value;
        }

        public virtual bool GetState(int index)
        {
            // Mode is tested first, so the State flag is read only for markers that have a trace
            // and are not Off.
            return GetMode(index) != MarkerMode.Off && Dictionary.SafeGet<IBooleanParameterArray>(Keys.State)[index].Value;
        }

        public virtual bool GetContinuousPeak(int index)
        {
            // Returns false when the key is empty. UpdateMarkerInfo uses this value only for
            // Normal and Delta markers, as DrawHat.
            if (Keys.ContinuousPeak == string.Empty)
                return false;

            return Dictionary.SafeGet<IBooleanParameterArray>(Keys.ContinuousPeak)[index].Value;
        }

        public virtual int GetTraceNumber(int index)
        {
            // Read as a plain IParameterArray and cast to int, so the array can hold an enum or an
            // integer type.
            var traceNumber = Dictionary.SafeGet<IParameterArray>(Keys.TraceNumber)[index];
            var value = traceNumber.Value;
            return TraceNumberConverter == null ? (int) value : TraceNumberConverter((int) value);
        }

        public virtual MarkerWingType GetWing(int index)
        {
            // An empty Function key means no marker functions, so every marker reports Off and
            // GetYString adds no density suffix.
            if (Keys.Function == string.Empty)
                return MarkerWingType.Off;

            var markerFunction = Dictionary.SafeGet<IEnumParameterArray>(Keys.Function)[index];
            var value = markerFunction.Value;
            return WingTypeConverter == null ? (MarkerWingType) value : WingTypeConverter((int) value);
        }

        /// <summary>
        /// Wires a read-only result value. The label is built lazily, for example "Mkr3 " or, for a
        /// delta marker, "ΔMkr3 ". The value text is the selected marker's formatted X, and the
        /// ValueModifier receives the visibility action together with the selected-marker, mode,
        /// trace and display-enable parameters.
        /// </summary>
        public virtual void SetMarkerXProperties(ResultValueEx paramValue)
        {
            var markerModeArray = Dictionary.SafeGet<IEnumParameterArray>(Keys.Mode);
            var selectedMarker = Dictionary.SafeGet<IIntParameter>(Keys.SelectedMarker);
            var traceNumberArray = Dictionary.SafeGet<IParameterArray>(Keys.TraceNumber);

            paramValue.LabelFunc = () =>
            {
                var selectedIndex = GetSelectedNumber();

                var markerString = "Mkr" + selectedIndex + " ";
                if (MarkerInfo.IsDelta(GetMode(selectedIndex - 1)))
                {
                    markerString = "Δ" + markerString;
                }
                return markerString;
            };
            paramValue.GetFunction = () => GetXFormattedValue(GetSelectedNumber() - 1);
            paramValue.Modifier = new ValueModifier<ResultValueEx>(pv =>
            {
                MarkerXModifyAction(pv);
            }, selectedMarker, markerModeArray, traceNumberArray, DisplayEnable);
        }

        protected void MarkerXModifyAction(ResultValueEx pv)
        {
            // Visibility is left as it was while display is disabled.
            if (!IsDisplayEnabled())
            {
                return;
            }

            // Shows the value only when the selected marker is active, meaning it has a trace, is
            // not Off and has its State flag set.
            pv.IsVisible = GetState(GetSelectedNumber() - 1);
        }

        /// <summary>
        /// Works like SetMarkerXProperties but for amplitude. The label names the marker function
        /// and the text comes from GetYString. The function array is passed to the modifier as
        /// well, but it is null when no Function key is configured.
        /// </summary>
        public virtual void SetMarkerYProperties(ResultValueEx paramValue)
        {
            var modeEnumParameterArray = Dictionary.SafeGet<IEnumParameterArray>(Keys.Mode);
            var selectedMarker = Dictionary.SafeGet<IIntParameter>(Keys.SelectedMarker);
            var traceNumberArray = Dictionary.SafeGet<IParameterArray>(Keys.TraceNumber);
            var functionArray = string.IsNullOrEmpty(Keys.Function) ? null : Dictionary.SafeGet<IParameterArray>(Keys.Function);

            paramValue.LabelFunc = () =>
            {
                // Each prefix ends with a space so it can precede the value. With no function the
                // label is empty.
                switch (GetWing(GetSelectedNumber() - 1))
                {
                    case MarkerWingType.Density:
                        return "Band Density ";
                    case MarkerWingType.Noise:
                        return "Noise ";
                    case MarkerWingType.Power:
                        return "Band Power ";
                    case MarkerWingType.Off:
                    default:
                        return "";
                }
            };
            paramValue.GetFunction = () => GetYString(GetSelectedNumber() - 1);
            paramValue.Modifier = new ValueModifier<ResultValueEx>(pv =>
            {
                MarkerYModifyAction(pv);
            }, selectedMarker, modeEnumParameterArray, traceNumberArray, functionArray, DisplayEnable);
        }

        protected void MarkerYModifyAction(ResultValueEx pv)
        {
            // Visibility is left as it was while display is disabled.
            if (!IsDisplayEnabled())
            {
                return;
            }

            // The same activity test as the X value, applied to the selected marker.
            pv.IsVisible = GetState(GetSelectedNumber() - 1);
        }

        /// <summary>
        /// Wires the Z result value. Its label takes the number straight from SelectedMarker, while
        /// the delta check and the value text use GetSelectedNumber.
        /// </summary>
        public virtual void SetMarkerZProperties(ResultValueEx paramValue)
        {
            var markerZArray = Dictionary.SafeGet<IParameterArray>(Keys.Z);
            var modeEnumParameterArray = Dictionary.SafeGet<IEnumParameterArray>(Keys.Mode);
            var selectedMarker = Dictionary.SafeGet<IIntParameter>(Keys.SelectedMarker);
            var traceNumberArray = Dictionary.SafeGet<IParameterArray>(Keys.TraceNumber);

            paramValue.LabelFunc = () =>
            {
                var selectedIndex = GetSelectedNumber() - 1;

                var markerString = "Mkr" + selectedMarker.Value;
                if (MarkerInfo.IsDelta(GetMode(selectedIndex)))
                {
                    markerString = "Δ" + markerString;
                }
                return markerString;
            };
            paramValue.GetFunction = () => markerZArray[GetSelectedNumber() - 1].FormattedValue;
            paramValue.Modifier = new ValueModifier<ResultValueEx>(pv =>
            {
                if (!IsDisplayEnabled())
                {
                    return;
                }

                pv.IsVisible = GetState(GetSelectedNumber() - 1);
            }, selectedMarker, modeEnumParameterArray, traceNumberArray, DisplayEnable);
        }

        /// <summary>
        /// Returns an empty string for inactive markers. Otherwise the table parameter's format is
        /// set to the number followed by its unit text, and for delta markers only the text before
        /// the first space is kept and the relative unit is appended. For example, "12.5 dBm" on a
        /// delta marker becomes "12.5 dB".
        /// </summary>
        public virtual string GetTableYString(int index)
        {
            if (!GetState(index))
            {
                return "";
            }
            var markerYArray = Dictionary.SafeGet<IMarkerYParameterArray>(Keys.TableY);
            var markerY = markerYArray[index];
            // The format string is rebuilt on each call, so the appended unit text follows the
            // array element's current amplitude unit.
            markerY.FormatString = "{0:A4}" + markerY.AmplitudeUnit.FormattedValue;
            var formattedString = Dictionary.SafeGet<IDoubleParameterArray>(Keys.TableY)[index].FormattedValue;
            if (MarkerInfo.IsDelta(GetMode(index)))
            {
                var values = formattedString.Split(' ');
                return values[0] + " " + GetTableYUnit(index);
            }
            return formattedString;
        }

        /// <summary>
        /// Accepts "Trace Type" either as one shared enum or as a per-trace array, which is indexed
        /// by the marker's zero-based trace number. Returns null when the entry is absent or has
        /// another type.
        /// </summary>
        protected virtual IEnumParameter GetTraceTypeParameter(int index)
        {
            if (Dictionary.Contains("Trace Type"))
            {
                var parameter = Dictionary["Trace Type"];
                if (parameter is IEnumParameter)
                {
                    return (IEnumParameter)parameter;
                }
                else if (parameter is IEnumParameterArray)
                {
                    return ((IEnumParameterArray)parameter)[GetTraceNumber(index)];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns an empty string for inactive markers. Otherwise it formats the marker's Y value
        /// through the shared scratch parameter and then picks a suffix: delta markers get a
        /// relative unit, Noise and Density get a density suffix, and Off and Power keep the plain
        /// text.
        /// </summary>
        public virtual string GetYString(int index)
        {
            if (!GetState(index))
            {
                return "";
            }
            // Resets first, so a non-amplitude Y parameter is formatted with the default dBm unit,
            // the 50.0 impedance and the default format.
            ResetMarkerYParameter();

            var markerYParameter = Dictionary.SafeGet<IDoubleParameterArray>(Keys.Y)[index];

            // Impedance is copied so that unit conversions of the value match the marker's own
            // parameter.
            if (markerYParameter is AmplitudeParameterBase)
            {
                IMarkerYParameter.Impedance.Value = ((AmplitudeParameterBase)markerYParameter).Impedance.Value;

                // CP-6128: 
                // It turns out that even though we add an extra impedance information in LDIF, it is
                // not enough to support manual calculation and prefix switching, because the switching
                // control will set the unit to the first one in list instead of based on the real unit.
                // So we need to do extra work here in STF. Basically, it skips the first selecting logic
                // when we know the unit beforehand.
                if (((AmplitudeParameterBase)markerYParameter).AmplitudeUnit != null)
                {
                    IMarkerYParameter.AmplitudeUnit.Value = ((AmplitudeParameterBase)markerYParameter).AmplitudeUnit.Value;

                    IMarkerYParameter.FormatString = GetAnnotationYFormatString(
                        (AmplitudeParameterBase)markerYParameter,
                        GetTraceTypeParameter(index));
                }
            }

            // The value is set after the unit and format, so the formatted text below reflects all
            // three.
            IMarkerYParameter.Value = markerYParameter.Value;

            // Unit translation is switched off only when the mode is exactly Delta, while the
            // suffix branch below tests MarkerInfo.IsDelta.
            IMarkerYParameter.NoUnitTranslation = GetMode(index) == MarkerMode.Delta;
            var formattedString = IMarkerYParameter.FormattedValue;
            if (MarkerInfo.IsDelta(GetMode(index)))
            {
                // Keeps the number before the first space and replaces the absolute unit with the
                // relative one from GetYUnit.
                var values = formattedString.Split(' ');
                return values[0] + " " + GetYUnit(index);
            }

            switch (GetWing(index))
            {
                case MarkerWingType.Off:
                case MarkerWingType.Power:
                    return formattedString;
                case MarkerWingType.Noise:
                case MarkerWingType.Density:
                    // Amplitude parameters take a suffix that depends on their unit, for example
                    // "/Hz" for dBm or the square-root-hertz suffix for dBmV. Any other parameter
                    // always gets "/Hz".
                    if (markerYParameter as AmplitudeParameterBase != null)
                    {
                        return formattedString +
                            GetFuncUnit(((markerYParameter as AmplitudeParameterBase).AmplitudeUnit)
                                .Value);
                    }
                    else
                    {
                        return formattedString + "/Hz";
                    }
                default:
                    return "";
            }
        }

        /// <summary>
        /// W, V and A use the "{0:A4}" format. Every other unit uses two fixed decimals, or three
        /// when the trace type is Average. The unit's display text is appended in both cases, so
        /// dBm on an averaged trace gives "{0:F3}" followed by the dBm text.
        /// </summary>
        protected virtual string GetAnnotationYFormatString(AmplitudeParameterBase parameter, IEnumParameter traceType)
        {
            string formatString;
            var amplitudeUnit = parameter.AmplitudeUnit.Value;
            // CP-3087: Implement the marker format based on above opinions.
            if (amplitudeUnit == AntennaAmplitudeUnit.W ||
                amplitudeUnit == AntennaAmplitudeUnit.V ||
                amplitudeUnit == AntennaAmplitudeUnit.A)
            {
                formatString = "{0:A4}";
            }
            else
            {
                formatString = traceType != null && Equals((TraceType)traceType.Value, TraceType.Average) ? "{0:F3}" : "{0:F2}";
            }

            return formatString + parameter.AmplitudeUnit.FormattedValue;
        }

        /// <summary>
        /// For delta markers the unit depends on both this marker's function and its reference
        /// marker's function. A Y parameter that is not an amplitude parameter is handled with enum
        /// value 0 in place of a real unit.
        /// </summary>
        protected string GetYUnit(int index)
        {
            var yParameter = Dictionary.SafeGet<IDoubleParameterArray>(Keys.Y)[index];
            if (yParameter is AmplitudeParameterBase)
            {
                var unit = ((yParameter as AmplitudeParameterBase).AmplitudeUnit).Value;
                return MarkerInfo.IsDelta(GetMode(index))
                    ? GetRelativeYUnitString(unit, GetWing(index), GetWing(GetReferenceTo(index) - 1))
                    : GetYUnitString(unit);
            }
            else
            {
                return MarkerInfo.IsDelta(GetMode(index))
                    ? GetRelativeYUnitString(0, GetWing(index), GetWing(GetReferenceTo(index) - 1))
                    : GetYUnitString(0);
            }
        }

        /// <summary>
        /// Uses the same unit choice as GetYUnit but ignores marker functions. Non-amplitude
        /// parameters get fixed "dB" or "dBm" text.
        /// </summary>
        protected string GetTableYUnit(int index)
        {
            var yParameter = Dictionary.SafeGet<IDoubleParameterArray>(Keys.Y)[index];
            if (yParameter is AmplitudeParameterBase)
            {
                var unit = ((yParameter as AmplitudeParameterBase).AmplitudeUnit).Value;
                return MarkerInfo.IsDelta(GetMode(index)) ? GetRelativeYUnitString(unit, MarkerWingType.Off, MarkerWingType.Off) : GetYUnitString(unit);
            }
            else
            {
                return MarkerInfo.IsDelta(GetMode(index)) ? "dB" : "dBm";
            }
        }

        /// <summary>
        /// Maps units to annotation text. Units not listed here, dBµT among them, fall back to
        /// "dBm".
        /// </summary>
        internal static string GetYUnitString(AntennaAmplitudeUnit unit)
        {
            switch (unit)
            {
                case AntennaAmplitudeUnit.dBm:
                    return "dBm";
                case AntennaAmplitudeUnit.dB:
                    return "dB";
                case AntennaAmplitudeUnit.W:
                    return "W";
                case AntennaAmplitudeUnit.dBµW:
                    return "dBµW";
                case AntennaAmplitudeUnit.dBpW:
                    return "dBpW";
                case AntennaAmplitudeUnit.dBG:
                    return "dBG";
                case AntennaAmplitudeUnit.dBT:
                    return "dBT";
                case AntennaAmplitudeUnit.V:
                    return "V";
                case AntennaAmplitudeUnit.A:
                    return "A";
                case AntennaAmplitudeUnit.dBmV:
                    return "dBmV";
                case AntennaAmplitudeUnit.dBµV:
                    return "dBµV";
                case AntennaAmplitudeUnit.dBmA:
                    return "dBmA";
                case AntennaAmplitudeUnit.dBµA:
                    return "dBµA";
                case AntennaAmplitudeUnit.dBmVPerM:
                    return "dBµV/m";
                case AntennaAmplitudeUnit.dBmAPerM:
                    return "dBµA/m";
                default:
                    return "dBm";
            }
        }

        /// <summary>
        /// A difference between two log values is a ratio, so log units read "dB" and linear units
        /// read as ratios. The branch is chosen by this marker's function and the suffix by the
        /// reference's. For example, a Noise marker in dBm gives "dB/Hz" against an Off reference
        /// and "dB" against another Noise reference.
        /// </summary>
        static private string GetRelativeYUnitString(AntennaAmplitudeUnit unit, MarkerWingType wing, MarkerWingType refWing)
        {
            if (wing == MarkerWingType.Off)
            {
                switch (unit)
                {
                    case AntennaAmplitudeUnit.dBm:
                    case AntennaAmplitudeUnit.dB:
                    case AntennaAmplitudeUnit.dBmV:
                    case AntennaAmplitudeUnit.dBµV:
                    case AntennaAmplitudeUnit.dBmA:
                    case AntennaAmplitudeUnit.dBµA:
                    case AntennaAmplitudeUnit.dBµW:
                    case AntennaAmplitudeUnit.dBpW:
                    case AntennaAmplitudeUnit.dBmVPerM:
                    case AntennaAmplitudeUnit.dBmAPerM:
                    case AntennaAmplitudeUnit.dBT:
                    case AntennaAmplitudeUnit.dBG:
                    case AntennaAmplitudeUnit.dBµT:
                        // replace '/Hz' with '-Hz', as Hz can be used to indicate source frequency.
                        return refWing == MarkerWingType.Off || refWing == MarkerWingType.Power ? "dB" : "dB-Hz";

                    case AntennaAmplitudeUnit.V:
                    case AntennaAmplitudeUnit.A:
                        // V and A are shown as a ratio of the same unit, and "Hz" is prefixed when
                        // the reference is a density.
                        return refWing == MarkerWingType.Off || refWing == MarkerWingType.Power ? "(V/V)" : "Hz(V/V)";

                    case AntennaAmplitudeUnit.W:
                        return refWing == MarkerWingType.Off || refWing == MarkerWingType.Power ? "(W/W)" : "Hz(W/W)";

                    default:
                        return GetYUnitString(unit);
                }
            }
            else if (wing == MarkerWingType.Power)
            {
                // With a Power function, V, A and W are all shown as power ratios. Log units
                // follow the same rules as the Off branch.
                switch (unit)
                {
                    case AntennaAmplitudeUnit.dBm:
                    case AntennaAmplitudeUnit.dB:
                    case AntennaAmplitudeUnit.dBmV:
                    case AntennaAmplitudeUnit.dBµV:
                    case AntennaAmplitudeUnit.dBmA:
                    case AntennaAmplitudeUnit.dBµA:
                    case AntennaAmplitudeUnit.dBµW:
                    case AntennaAmplitudeUnit.dBpW:
                    case AntennaAmplitudeUnit.dBmVPerM:
                    case AntennaAmplitudeUnit.dBmAPerM:
                    case AntennaAmplitudeUnit.dBT:
                    case AntennaAmplitudeUnit.dBG:
                    case AntennaAmplitudeUnit.dBµT:
                        // replace '/Hz' with '-Hz', as Hz can be used to indicate source frequency.
                        return refWing == MarkerWingType.Off || refWing == MarkerWingType.Power ? "dB" : "dB-Hz";

                    case AntennaAmplitudeUnit.V:
                    case AntennaAmplitudeUnit.A:
                    case AntennaAmplitudeUnit.W:
                        return refWing == MarkerWingType.Off || refWing == MarkerWingType.Power ? "(W/W)" : "Hz(W/W)";

                    default:
                        return GetYUnitString(unit);
                }
            }
            else
            {
                switch (unit)
                {
                    case AntennaAmplitudeUnit.dBm:
                    case AntennaAmplitudeUnit.dB:
                    case AntennaAmplitudeUnit.dBmV:
                    case AntennaAmplitudeUnit.dBµV:
                    case AntennaAmplitudeUnit.dBmA:
                    case AntennaAmplitudeUnit.dBµA:
                    case AntennaAmplitudeUnit.dBµW:
                    case AntennaAmplitudeUnit.dBpW:
                    case AntennaAmplitudeUnit.dBmVPerM:
                    case AntennaAmplitudeUnit.dBmAPerM:
                    case AntennaAmplitudeUnit.dBT:
                    case AntennaAmplitudeUnit.dBG:
                    case AntennaAmplitudeUnit.dBµT:
                        // A density over a non-density reference keeps "/Hz". A density over
                        // another density cancels to plain "dB".
                        return refWing == MarkerWingType.Off || refWing == MarkerWingType.Power ? "dB/Hz" : "dB";

                    // These units not supposed to exists in combination with noise function, but just in case we can do
                    // an annotation without do the correction.
                    case AntennaAmplitudeUnit.V:
                    case AntennaAmplitudeUnit.A:
                        return refWing == MarkerWingType.Off || refWing == MarkerWingType.Power ? SqrtHertz : "(V/V)";

                    case AntennaAmplitudeUnit.W:
                        // W follows the same rule as the log units, with "/Hz" against a plain
                        // reference and a W/W ratio against a density.
                        return refWing == MarkerWingType.Off || refWing == MarkerWingType.Power ? "/Hz" : "(W/W)";

                    default:
                        return GetYUnitString(unit);
                }
            }
        }

        /// <summary>
        /// Chooses the density suffix for Noise and Density markers. Power-like units take "/Hz"
        /// and voltage, current and field units take the square-root-hertz suffix. Unknown units
        /// fail a debug assertion and fall back to "/Hz".
        /// </summary>
        static private string GetFuncUnit(AntennaAmplitudeUnit unit)
        {
            switch (unit)
            {
                case AntennaAmplitudeUnit.dBm:
                case AntennaAmplitudeUnit.dB:
                case AntennaAmplitudeUnit.W:
                case AntennaAmplitudeUnit.dBµW:
                case AntennaAmplitudeUnit.dBpW:
                case AntennaAmplitudeUnit.dBT:
                case AntennaAmplitudeUnit.dBG:
                    return "/Hz";
                case AntennaAmplitudeUnit.V:
                case AntennaAmplitudeUnit.A:
                case AntennaAmplitudeUnit.dBmV:
                case AntennaAmplitudeUnit.dBµV:
                case AntennaAmplitudeUnit.dBmA:
                case AntennaAmplitudeUnit.dBµA:
                case AntennaAmplitudeUnit.dBmVPerM:
                case AntennaAmplitudeUnit.dBmAPerM:
                case AntennaAmplitudeUnit.dBµT:
                    return SqrtHertz;
                default:
                    AssertUtil.DebugAssert(typeof (MarkerAdapter).ToString(), false, "Unknown AntennaAmplitudeUnit type", "Unknown AntennaAmplitudeUnit type: " + unit);
                    return "/Hz";
            }
        }

        /// <summary>
        /// Builds "Marker Frequency" or "Marker Time" text from resources, with a delta sign
        /// between the words for delta markers. A combined time/frequency array is classified by
        /// the internal unit of element 0, so that array must not be empty.
        /// </summary>
        protected virtual string GetXLabel(IDataDictionary model)
        {
            var markerXArray = model.SafeGet<IDoubleParameterArray>(Keys.X);

            var baseText = SoftpanelResources.Marker;
            var selectedIndex = GetSelectedNumber() - 1;
            var mkrString = MarkerInfo.IsDelta(GetMode(selectedIndex)) ? " Δ " : " ";
            var xFreqText = baseText + mkrString + SoftpanelResources.Frequency;
            var xTimeText = baseText + mkrString + SoftpanelResources.Time;
            if (markerXArray is ITimeFreqParameterArray)
            {
                var markerX = markerXArray as ITimeFreqParameterArray;
                var domain = markerX[0].InternalUnit;
                return domain != TimeFrequencyUnit.Frequency ? xTimeText : xFreqText;
            }

            return markerXArray is ITimeParameterArray ? xTimeText : xFreqText;
        }

        /// <summary>
        /// Wires the editable marker X input for the given model. Time arrays get time units and
        /// all others get frequency terminations. A value converter is added only when the model
        /// contains "ZeroSpanBoolean", and the modifier rebinds the input to the selected marker's
        /// X element.
        /// </summary>
        public virtual void SetInputMarkerXProperties(NumericParamValue paramValue, IDataDictionary model)
        {
            var markerXArray = model.SafeGet<IDoubleParameterArray>(Keys.X);
            var modeEnumParameterArray = model.SafeGet<IEnumParameterArray>(Keys.Mode);
            var selectedMarker = model.SafeGet<IIntParameter>(Keys.SelectedMarker);

            paramValue.LabelFunc = () =>
            {
                return GetXLabel(model);
            };

            if (markerXArray is ITimeParameterArray)
            {
                paramValue.Units = UnitTerminations.TimeUnits;
            }
            else
            {
                paramValue.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            }

            if (model.Contains("ZeroSpanBoolean"))
            {
                // CP-2584: Need to handle log plot case, but this is a compromise solution by assuming the
                // data is linearly scalled in engine.
                var valueConverter = new MarkerXValueConverter(markerXArray, selectedMarker);
                paramValue.Converter = valueConverter;
            }
            paramValue.Modifier = new ValueModifier<ParamValue>(pv =>
            {
                if (!IsDisplayEnabled())
                {
                    return;
                }

                var selectedIndex = GetSelectedNumber() - 1;
                // Swaps the selected marker's X element into the input, so edits go to that
                // marker's parameter.
                pv.SafeSwapParam(markerXArray[selectedIndex]);
                pv.IsVisible = GetState(selectedIndex);

                // Just reset the label func to invoke the call back function, because its internal data
                // is not updated during execution if we don't do this.
                pv.LabelFunc = null;
                pv.LabelFunc = () =>
                {
                    return GetXLabel(model);
                };
                pv.NotifyChange();
            }, selectedMarker, modeEnumParameterArray, DisplayEnable);
        }

        /// <summary>
        /// Wires the marker amplitude input. It is shown only for Fixed markers, which matches SetY
        /// accepting values only in that mode. The index comes straight from SelectedMarker, with
        /// none of GetSelectedNumber's fallback.
        /// </summary>
        public virtual void SetInputMarkerYProperties(NumericParamValue paramValue, IDataDictionary model)
        {
            var markerYArray = model.SafeGet<IDoubleParameterArray>(Keys.Y);
            var modeEnumParameterArray = model.SafeGet<IEnumParameterArray>(Keys.Mode);
            var selectedMarker = model.SafeGet<IIntParameter>(Keys.SelectedMarker);

            paramValue.LabelFunc = () =>
            {
                return "Marker Amplitude";
            };
            paramValue.Units = Units.ParseWithoutSemantics(UnitTerminations.AmplitudeTerminations);
            paramValue.Modifier = new ValueModifier<ParamValue>(pv =>
            {
                if (!IsDisplayEnabled())
                {
                    return;
                }

                var selectedIndex = selectedMarker.Value - 1;
                // Binds the input to the selected marker's Y element before its visibility is set.
                pv.SafeSwapParam(markerYArray[selectedIndex]);
                pv.IsVisible = GetMode(selectedIndex) == MarkerMode.Fixed;
                pv.NotifyChange();
            }, selectedMarker, modeEnumParameterArray, DisplayEnable);
        }

        /// <summary>
        /// The trace colour comes from the marker's zero-based trace number, so a trace-less marker
        /// passes -1.
        /// </summary>
        public virtual System.Windows.Media.Brush GetTraceBrush(int index, FrameworkElement view)
        {
            return TraceDetectorUtils.GetTraceColor(GetTraceNumber(index), view);
        }

        /// <summary>
        /// An Off marker only updates Mode and returns early, so its other fields keep whatever
        /// values the MarkerInfo held before. For active markers every field is refreshed, with
        /// Number and IsSelected using the one-based numbering.
        /// </summary>
        public virtual void UpdateMarkerInfo(MarkerInfo info, int index)
        {
            info.Mode = GetMode(index);

            if (info.Mode == MarkerMode.Off)
            {
                return;
            }

            info.BandLeft = GetLeftWidth(index);
            info.BandRight = GetRightWidth(index);
            info.ReferenceNumber = GetReferenceTo(index);
            // The peak hat is drawn only for Normal and Delta markers with continuous peak on.
            // Every other mode clears it.
            info.DrawHat = info.Mode == MarkerMode.Normal || info.Mode == MarkerMode.Delta ? GetContinuousPeak(index) : false;

            info.XPosition = GetGraphX(index);
            // Truncates the stored point index, so 12.9 becomes 12.
            info.XIndexPosition = (int)GetXPoint(index);
            info.YPosition = GetGraphY(index);

            info.Number = index + 1;
            info.Wing = GetWing(index);
            info.TraceNumber = GetTraceNumber(index);
            info.DrawCrossLine = GetDrawCrossLine(index);
            info.IsSelected = GetSelectedNumber() == index + 1;
        }
        #endregion

        /// <summary>
        /// Holds the dictionary key name for each marker property. Clone copies the names into a
        /// new instance so that adapters can change their own keys without touching the shared
        /// defaults.
        /// </summary>
        public class KeyNames : ICloneable
        {
            public string SelectedMarker { get; set; }
            public string Mode { get; set; }
            public string ReferenceTo { get; set; }
            public string XPoint { get; set; }
            public string X { get; set; }
            public string Y { get; set; }
            public string Z { get; set; }
            public string XSetter { get; set; }
            public string GraphX { get; set; }
            public string GraphY { get; set; }
            public string TableY { get; set; }
            public string State { get; set; }
            public string TraceNumber { get; set; }
            public string ContinuousPeak { get; set; }
            public string BandLeft { get; set; }
            public string BandRight { get; set; }
            public string FunctionWidth { get; set; }
            public string Function { get; set; }
            public string DrawCrossLine { get; set; }
            public string ZeroDelta { get; set; }
            public string SettingsDiagram { get; set; }
            public string ZIndex { get; set; }
            public object Clone()
            {
                return new KeyNames
                {
                    SelectedMarker = SelectedMarker,
                    Mode = Mode,
                    ReferenceTo = ReferenceTo,
                    XPoint = XPoint,
                    X = X,
                    Y = Y,
                    Z = Z,
                    XSetter = XSetter,
                    GraphX = GraphX,
                    GraphY = GraphY,
                    TableY = TableY,
                    State = State,
                    TraceNumber = TraceNumber,
                    ContinuousPeak = ContinuousPeak,
                    Function = Function,
                    BandLeft = BandLeft,
                    BandRight = BandRight,
                    FunctionWidth = FunctionWidth,
                    DrawCrossLine = DrawCrossLine,
                    ZeroDelta = ZeroDelta,
                    SettingsDiagram = SettingsDiagram
                };
            }
        }
    }
}
