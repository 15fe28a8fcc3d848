/*
 * Maps the analog-demodulation measurement's marker parameters, read from the data dictionary,
 * onto the graph's generic marker model. The constructor sets dictionary key names and converters,
 * then caches unit parameters according to the measurement's demod type. Graph, table and
 * input-box queries then read per-marker arrays by zero-based marker index. The marker's trace
 * number decides between waveform (time-domain), AF spectrum and other traces; Stereo encodes
 * traces as integers where non-zero multiples of 5 are AF spectra, while other demod types use the
 * MarkerTrace enum. Input boxes recompute units and converters when the selected marker, mode or
 * display enable changes.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;
using Xsa.Presentation.Graph;
using MarkerMode = Agilent.SA.Types.MarkerMode;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.AnalogDemod
{
	public class ADemodMarkerAdapter : MarkerAdapter
	{
		/// <summary>
		/// Null when the base Measurement is null, in which case no demod-specific parameters are
		/// cached.
		/// </summary>
		private ADemodMeasurement _meas;

		/// <summary>
		/// Fixed at construction. Every trace test branches on it: Stereo uses integer trace codes,
		/// all other types cast the trace value to MarkerTrace.
		/// </summary>
		private DemodType _demodType;
		private IEnumParameter _yScaleType;
		/// <summary>
		/// The unit and waveform parameters are fetched only for their own demod type and stay null
		/// otherwise, so the helpers that read them must only run for that type.
		/// </summary>
		private IEnumParameter _afSpectrumUnitAm;
		private IEnumParameter _afSpectrumUnitFm;
		private IEnumParameter _afSpectrumUnitPm;
		private IFrequencyParameter _afRbw;
		/// <summary>
		/// Fetched only for PM; IsRadians and the PM branches of AssignYUnits dereference it.
		/// </summary>
		private IEnumParameter _demodWfmUnitPm;
		private IBooleanParameterArray _markerXDeltaFlag;
		private IBooleanParameterArray _markerYDeltaFlag;
		private IEnumParameterArray _markerMode;
		private IEnumParameterArray _markerTrace;

		public ADemodMarkerAdapter(IViewDataEx viewData) : base(viewData, true)
		{
			// XPoint and GraphX both read the absolute X parameter, while SetX writes XSetter with
			// an offset in delta mode, so drawing always uses the absolute position.
			Keys = new KeyNames()
			{
				SelectedMarker = "SelectedMarker",
				Mode = "MarkerMode",
				ReferenceTo = "MarkerRef",
				XPoint = "MarkerXAbs",
				X = MarkerX,
				Y = MarkerY,
				XSetter = MarkerX,
				GraphX = "MarkerXAbs",
				GraphY = MarkerY,
				TableY = MarkerY,
				State = "MarkerState",
				TraceNumber = "MarkerTraceNum",
				ContinuousPeak = String.Empty,
				Function = String.Empty,
				BandLeft = String.Empty,
				BandRight = String.Empty,
				FunctionWidth = String.Empty,
				DrawCrossLine = "MarkerLines",
				SettingsDiagram = "SettingsDiagram"
			};

			// One-to-one mapping from the instrument's MarkerMode to the graph's; an unknown value
			// raises a debug assertion and falls back to Off, so the marker is hidden.
			ModeConverter = mode =>
			{
				switch ((MarkerMode)mode)
				{
					case MarkerMode.Normal: return Presentation.Graph.MarkerMode.Normal;
					case MarkerMode.Delta: return Presentation.Graph.MarkerMode.Delta;
					case MarkerMode.Fixed: return Presentation.Graph.MarkerMode.Fixed;
					case MarkerMode.Off: return Presentation.Graph.MarkerMode.Off;
					default:
						AssertUtil.DebugAssert(typeof(MarkerAdapter).ToString(), false, "Unknown MarkerMode type", "Unknown MarkerMode type: " + mode.ToString());
						return Presentation.Graph.MarkerMode.Off;
				}
			};

			// This measurement has no marker functions, so every marker reports no wings.
			WingTypeConverter = func =>
			{
				return MarkerWingType.Off;
			};

			// Subtracts one, so a stored trace value of 1 maps to graph trace 0.
			TraceNumberConverter = traceNumber =>
			{
				return traceNumber - 1;
			};

			// A direct cast: a null Measurement stays null, and a measurement of another type
			// throws.
			_meas = (ADemodMeasurement) Measurement;

			if (_meas != null)
			{
				_demodType = _meas.DemodType;
				// AM, FM and PM share these spectrum and delta parameters; Stereo skips them.
				if (_demodType == DemodType.Am || _demodType == DemodType.Fm || _demodType == DemodType.Pm)
				{
					_yScaleType = Dictionary.SafeGet<IEnumParameter>("AF Spectrum Y Scale Type");
					_afRbw = Dictionary.SafeGet<IFrequencyParameter>("AFResBW");
					_markerXDeltaFlag = Dictionary.SafeGet<IBooleanParameterArray>("MarkerXDeltaFlag");
					_markerYDeltaFlag = Dictionary.SafeGet<IBooleanParameterArray>("MarkerYDeltaFlag");
				}

				if (_demodType == DemodType.Am)
				{
					_afSpectrumUnitAm = Dictionary.SafeGet<IEnumParameter>("AfSpectrumUnitAM");
				}
				if (_demodType == DemodType.Fm)
				{
					_afSpectrumUnitFm = Dictionary.SafeGet<IEnumParameter>("AfSpectrumUnitFM");
				}
				if (_demodType == DemodType.Pm)
				{
					_demodWfmUnitPm = Dictionary.SafeGet<IEnumParameter>("DemodWaveformUnitPM");
					_afSpectrumUnitPm = Dictionary.SafeGet<IEnumParameter>("AfSpectrumUnitPM");
				}
			}

			// Fetched whatever the measurement, because mode and trace arrays exist for every
			// demod type.
			_markerMode = Dictionary.SafeGet<IEnumParameterArray>(Keys.Mode);
			_markerTrace = Dictionary.SafeGet<IEnumParameterArray>(Keys.TraceNumber);

			// Markers here have no Z value.
			IsMarkerZ = false;
		}

		/// <summary>
		/// No separate state parameter is read; a marker counts as on exactly when its mode is not
		/// Off.
		/// </summary>
		public override bool GetState(int index)
		{
			if (GetMode(index) != Presentation.Graph.MarkerMode.Off)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Off markers yield an empty string. AssignYUnits runs before FormattedValue is read so
		/// the active sub-parameter and suffix match the marker's current mode and trace.
		/// </summary>
		public override string GetTableYString(int index)
		{
			if (!GetState(index))
			{
				return "";
			}

			ISwitchableParameter data = Dictionary.SafeGet<ISwitchableParameterArray>(Keys.Y)[index];

			AssignYUnits(index);

			return data.FormattedValue;
		}

		/// <summary>
		/// Returns the marker's Y in graph units, converting linear AF-spectrum values to dB and,
		/// in delta mode, adding the reference marker's Y so the delta marker is drawn at an
		/// absolute height.
		/// </summary>
		public override double GetGraphY(int index)
		{
			object markerMode = Dictionary.SafeGet<IEnumParameterArray>(Keys.Mode)[index].Value;
			object traceNumber = Dictionary.SafeGet<IEnumParameterArray>(Keys.TraceNumber)[index].Value;

			bool isAfSpectrum = false;
			// Stereo AF spectrum traces are the non-zero multiples of 5, e.g. 5 or 10; trace 0 and
			// 7 are not.
			if (_demodType == DemodType.Stereo)
			{
				isAfSpectrum = (((int)traceNumber != 0) && ((int)traceNumber % 5 == 0)) ? true : false;
			}
			else
			{
				isAfSpectrum = ((int)traceNumber == (int)MarkerTrace.AfSpect) ? true : false;
			}

			// The switchable parameter holds several values; ActiveParameterIndex picks which one
			// Value returns.
			ISwitchableParameter yParam = Dictionary.SafeGet<ISwitchableParameterArray>(Keys.GraphY)[index];

			bool drawingDeltaMarker = ((Presentation.Graph.MarkerMode)markerMode == Presentation.Graph.MarkerMode.Delta);
			if (_demodType == DemodType.Stereo)
			{
				// In delta mode any multiple of 5, including 0, selects index 1 and every other
				// code index 2; otherwise only trace 0 selects index 0.
				if (drawingDeltaMarker)
				{
					yParam.ActiveParameterIndex = (((int)traceNumber % 5 == 0) ? 1 : 2);
				}
				else
				{
					yParam.ActiveParameterIndex = (((int)traceNumber == 0) ? 0 : 2);
				}
			}
			else
			{
				// Non-Stereo delta markers on AfSpect, Input or Diff read index 1; normal markers
				// on Input or Diff read index 0; everything else reads index 2.
				if (drawingDeltaMarker)
				{
					yParam.ActiveParameterIndex = (((MarkerTrace)traceNumber == MarkerTrace.AfSpect ||
					                                (MarkerTrace)traceNumber == MarkerTrace.Input ||
					                                (MarkerTrace)traceNumber == MarkerTrace.Diff) 
						? 1 : 2);
				}
				else
				{
					yParam.ActiveParameterIndex = (((MarkerTrace)traceNumber == MarkerTrace.Input || 
					                                (MarkerTrace)traceNumber == MarkerTrace.Diff) ? 0 : 2);
				}
			}

			if ((MarkerMode)markerMode == MarkerMode.Delta)
			{
				// ReferenceTo is stored 1-based, so a value of 3 addresses element 2 of the Y
				// array.
				int refeenceToMarker = Dictionary.SafeGet<IIntParameterArray>(Keys.ReferenceTo)[index].Value - 1;

				ISwitchableParameter refeenceToMarkerY = Dictionary.SafeGet<ISwitchableParameterArray>(Keys.GraphY)[refeenceToMarker];

				// The delta value is already in dB and is added to the reference converted to dB:
				// a linear reference of 10 gives 20 dB, so a delta of 3 draws at 23.
				if (isAfSpectrum)
				{
					if (_demodType == DemodType.Stereo)
					{
						return yParam.Value + 20 * Math.Log10(refeenceToMarkerY.Value);
					}
					else
					{
						// When the AF spectrum unit is already a dB unit, the reference is added
						// without conversion.
						return IsAfSpectrumInLogScale() ? yParam.Value + refeenceToMarkerY.Value : yParam.Value + 20 * Math.Log10(refeenceToMarkerY.Value);
					}
				}
				else
				{
					// Non-spectrum traces add the delta straight onto the reference value.
					return yParam.Value + refeenceToMarkerY.Value;
				}
			}
			else
			{
				if (isAfSpectrum) 
				{
					if (_demodType == DemodType.Stereo)
					{
						// Linear values become dB, e.g. 0.1 gives -20; Stereo always converts
						// because it has no AF spectrum unit choice.
						return Math.Log10(yParam.Value) * 20;
					}
					else
					{
						return IsAfSpectrumInLogScale() ? yParam.Value : Math.Log10(yParam.Value) * 20;
					}
				}
				else
				{
					return yParam.Value;
				}
			}
		}

		/// <summary>
		/// Binds the marker X readout to whichever marker is selected; GetSelectedNumber is
		/// 1-based, hence the minus one everywhere.
		/// </summary>
		public override void SetMarkerXProperties(ResultValueEx paramValue)
		{
			IEnumParameterArray markerModeArray = Dictionary.SafeGet<IEnumParameterArray>(Keys.Mode);
			IIntParameter selectedMarker = Dictionary.SafeGet<IIntParameter>(Keys.SelectedMarker);
			IParameterArray traceNumberArray = Dictionary.SafeGet<IParameterArray>(Keys.TraceNumber);

			paramValue.LabelFunc = () =>
			{
				// Selecting marker 2 in delta mode yields the label "ΔMkr2 ".
				int markerNumber = GetSelectedNumber();
				string label = "Mkr" + markerNumber + " ";

				if (Graph.MarkerInfo.IsDelta(GetMode(markerNumber - 1)))
					return "Δ" + label;

				return label;
			};

			paramValue.GetFunction = () =>
			{
				return GetXFormattedValue(GetSelectedNumber() - 1);
			};

			// Reruns MarkerXModifyAction whenever the selected marker, any marker mode, any trace
			// number or display enable changes.
			paramValue.Modifier = new ValueModifier<ResultValueEx>(pv =>
			{
				MarkerXModifyAction(pv);
				return;
			}, selectedMarker, markerModeArray, traceNumberArray, DisplayEnable);
		}

		/// <summary>
		/// Frequency-domain markers use the parameter's own formatting; time-domain markers format
		/// the raw value through ADemodResultUtils.AdjustTimeUnit instead.
		/// </summary>
		protected override string GetXFormattedValue(int index)
		{
			double x = Dictionary.SafeGet<ITimeFreqParameterArray>(Keys.X)[index].Value;

			if (!IsTimeDomainTrace(Dictionary, index))
				return Dictionary.SafeGet<ITimeFreqParameterArray>(Keys.X)[index].FormattedValue;

			return ADemodResultUtils.AdjustTimeUnit(x);
		}

		/// <summary>
		/// Units and converter depend on whether the selected marker sits on a time-domain trace,
		/// so they are chosen here and again in the modifier.
		/// </summary>
		public override void SetInputMarkerXProperties(NumericParamValue paramValue, IDataDictionary model)
		{
			IDoubleParameterArray markerXArray = model.SafeGet<IDoubleParameterArray>(Keys.X);
			IEnumParameterArray markerModeArray = model.SafeGet<IEnumParameterArray>(Keys.Mode);
			IIntParameter selectedMarker = model.SafeGet<IIntParameter>(Keys.SelectedMarker);

			paramValue.LabelFunc = () =>
			{
				return GetXLabel(model);
			};

			paramValue.Units = IsTimeDomainTrace(model, GetSelectedNumber() - 1) ? UnitTerminations.TimeUnits : UnitTerminations.FrequencyUnits;
			// Time traces use a three-digit converter over seconds down to nanoseconds; frequency
			// traces use a converter tied to the X array and the selected marker.
			paramValue.Converter = IsTimeDomainTrace(model, GetSelectedNumber() - 1) ? (ValueConverter) new NumericConverter(new Units("s,ms,µs,ns"), 3) : new MarkerXValueConverter(model.SafeGet<ITimeFreqParameterArray>(Keys.X), model.SafeGet<IIntParameter>(Keys.SelectedMarker));

			// Skipped while the display is disabled. Only the selected marker, mode array and
			// display enable trigger it, so a trace change alone does not rerun it.
			paramValue.Modifier = new ValueModifier<ParamValue>(pv =>
			{
				if (!IsDisplayEnabled())
				{
					return;
				}

				int index = GetSelectedNumber() - 1;

				// Rebinds the input box to the selected marker's X element and hides it when that
				// marker is off.
				pv.SafeSwapParam(markerXArray[index]);
				pv.IsVisible = GetState(index);

				// Cleared before adding so repeated runs do not stack label handlers.
				pv.LabelFunc = null;
				pv.LabelFunc += () =>
				{
					return GetXLabel(model);
				};

				paramValue.Units = IsTimeDomainTrace(model, GetSelectedNumber() - 1) ? UnitTerminations.TimeUnits : UnitTerminations.FrequencyUnits;
				paramValue.Converter = IsTimeDomainTrace(model, GetSelectedNumber() - 1) ? (ValueConverter) new NumericConverter(new Units("s,ms,µs,ns"), 3) : new MarkerXValueConverter(model.SafeGet<ITimeFreqParameterArray>(Keys.X), model.SafeGet<IIntParameter>(Keys.SelectedMarker));

				pv.NotifyChange();
			}, selectedMarker, markerModeArray, DisplayEnable);
		}

		/// <summary>
		/// Builds the resource "Marker" text plus " Δ " for delta markers or a space, followed by
		/// the Frequency or Time resource text.
		/// </summary>
		protected override string GetXLabel(IDataDictionary model)
		{
			string markerBase = SoftpanelResources.Marker;
			int markerIndex = GetSelectedNumber() - 1;
			string delta = Graph.MarkerInfo.IsDelta(GetMode(markerIndex)) ? " Δ " : " ";

			string freqLabel = markerBase + delta + SoftpanelResources.Frequency;
			string timeLabel = markerBase + delta + SoftpanelResources.Time;

			if (!IsTimeDomainTrace(model, markerIndex))
				return freqLabel;

			return timeLabel;
		}

		/// <summary>
		/// Stereo codes 1 to 24 that are not multiples of 5 are time-domain: 7 is, while 0, 10 and
		/// 25 are not. Other demod types treat the listed waveform traces as time-domain and the
		/// rest, such as Input and AfSpect, as frequency-domain.
		/// </summary>
		private bool IsTimeDomainTrace(IDataDictionary model, int index)
		{
			IEnumParameterArray traceNumberArray = model.SafeGet<IEnumParameterArray>(Keys.TraceNumber);

			if (_demodType == DemodType.Stereo)
			{
				int traceNumber = (int) traceNumberArray[index].Value;

				if (traceNumber > 0 && traceNumber < 25 && traceNumber % 5 != 0)
				{
					return true;
				}
			}
			else
			{
				MarkerTrace traceNumber = (MarkerTrace) traceNumberArray[index].Value;

				switch (traceNumber)
				{
					case MarkerTrace.Sum:
					case MarkerTrace.Pre:
					case MarkerTrace.Left:
					case MarkerTrace.Right:
					case MarkerTrace.Click:
					case MarkerTrace.Diff:
						return true;

					default: break;
				}
			}

			return false;
		}

		/// <summary>
		/// The amplitude box only accepts input for Fixed markers, which matches SetY writing only
		/// in Fixed mode.
		/// </summary>
		public override void SetInputMarkerYProperties(NumericParamValue paramValue, IDataDictionary data)
		{
			IDoubleParameterArray markerYArray = data.SafeGet<IDoubleParameterArray>(Keys.Y);
			IEnumParameterArray markerModeArray = data.SafeGet<IEnumParameterArray>(Keys.Mode);
			IIntParameter selectedMarker = data.SafeGet<IIntParameter>(Keys.SelectedMarker);

			paramValue.LabelFunc = () =>
			{ 
				return "Marker Amplitude"; 
			};

			paramValue.Units = GetMarkerAmplitudeUnits(data, GetSelectedNumber() - 1);
			paramValue.Converter = GetMarkerAmplitudeConverter(data, GetSelectedNumber() - 1);

			// The current demod type's AF spectrum unit is observed too, so a unit change
			// refreshes units and converter; Stereo observes only the first three.
			List<object> observers = new List<object>();
			observers.Add(selectedMarker);
			observers.Add(markerModeArray);
			observers.Add(DisplayEnable);
			if (_demodType == DemodType.Am)
			{
				observers.Add(_afSpectrumUnitAm);
			}
			else if (_demodType == DemodType.Fm)
			{
				observers.Add(_afSpectrumUnitFm);
			}
			else if (_demodType == DemodType.Pm)
			{
				observers.Add(_afSpectrumUnitPm);
			}
			paramValue.Modifier = new ValueModifier<ParamValue>(pv =>
			{
				if (!IsDisplayEnabled()) return;

				int index = selectedMarker.Value - 1;

				pv.SafeSwapParam(markerYArray[index]);
				pv.IsVisible = GetMode(index) == Presentation.Graph.MarkerMode.Fixed;

				paramValue.Units = GetMarkerAmplitudeUnits(data, GetSelectedNumber() - 1);
				paramValue.Converter = GetMarkerAmplitudeConverter(data, GetSelectedNumber() - 1);

				pv.NotifyChange();
			}, observers);
		}

		/// <summary>
		/// Stereo: time-domain codes give frequency units, 5 through 25 in steps of 5 give dB, and
		/// 0 or codes above 25 give dBm. Other types: waveform traces use the demodulated quantity,
		/// AfSpect uses the chosen spectrum unit, and anything else, Diff included, gives dBm.
		/// </summary>
		private Units GetMarkerAmplitudeUnits(IDataDictionary data, int index)
		{
			IEnumParameterArray traceNumberArray = data.SafeGet<IEnumParameterArray>(Keys.TraceNumber);

			if (_demodType == DemodType.Stereo)
			{
				int traceNumber = (int)traceNumberArray[index].Value;

				if (traceNumber > 0 && traceNumber < 25 && traceNumber % 5 != 0)
				{
					return Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
				}

				if (traceNumber > 0 && traceNumber <= 25 && traceNumber % 5 == 0)
				{
					return Units.ParseWithoutSemantics(UnitTerminations.DbTermination);
				}

				return Units.ParseWithoutSemantics(UnitTerminations.DbmTermination);
			}
			else
			{
				switch ((MarkerTrace)traceNumberArray[index].Value)
				{
					case MarkerTrace.Sum:
					case MarkerTrace.Pre:
					case MarkerTrace.Left:
					case MarkerTrace.Right:
					case MarkerTrace.Click:
						if (_demodType == DemodType.Am)
						{
							return Units.ParseWithoutSemantics(UnitTerminations.PercentTerminations);
						}
						else if (_demodType == DemodType.Pm)
						{
							// PM waveform units follow the PM waveform unit parameter, not the AF
							// spectrum unit.
							if (!IsRadians())
							{
								return Units.ParseWithoutSemantics(UnitTerminations.DegreeTerminations);
							}
							else
							{
								return Units.ParseWithoutSemantics(UnitTerminations.RadianTerminations);
							}
						}
						else
						{
							return Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
						}

					case MarkerTrace.AfSpect:
						return GetAfSpectrumTraceUnit(data);

					default:
						return Units.ParseWithoutSemantics(UnitTerminations.DbmTermination);
				}
			}
		}

		/// <summary>
		/// Mirrors GetMarkerAmplitudeUnits case for case, so the converter always matches the units
		/// shown in the input box.
		/// </summary>
		private ValueConverter GetMarkerAmplitudeConverter(IDataDictionary data, int index)
		{
			IEnumParameterArray traceNumberArray = data.SafeGet<IEnumParameterArray>(Keys.TraceNumber);

			if (_demodType == DemodType.Stereo)
			{
				int traceNumber = (int)traceNumberArray[index].Value;

				if (traceNumber > 0 && traceNumber < 25 && traceNumber % 5 != 0)
				{
					return new FrequencyConverter();
				}

				if (traceNumber > 0 && traceNumber <= 25 && traceNumber % 5 == 0)
				{
					return new NumericConverter(Units.ParseWithoutSemantics(UnitTerminations.DbTermination), 3);
				}

				return new NumericConverter(Units.ParseWithoutSemantics(UnitTerminations.DbmTermination), 3);
			}
			else
			{
				switch ((MarkerTrace)traceNumberArray[index].Value)
				{
					case MarkerTrace.Sum:
					case MarkerTrace.Pre:
					case MarkerTrace.Left:
					case MarkerTrace.Right:
					case MarkerTrace.Click:
						if (_demodType == DemodType.Am)
						{
							return new PercentConverter("{0:f2}");
						}
						else if (_demodType == DemodType.Pm)
						{
							if (!IsRadians())
							{
								return new NumericConverter(new Units("deg, mdeg"), 3);
							}
							else
							{
								return new NumericConverter(new Units("rad, mrad"), 3);
							}
						}
						else
						{
							return new FrequencyConverter();
						}

					case MarkerTrace.AfSpect:
						return GetAfSpectrumTraceYConverter(data);

					default:
						return new NumericConverter(Units.ParseWithoutSemantics(UnitTerminations.DbmTermination), 3);
				}
			}
		}

		/// <summary>
		/// Reads the unit parameter freshly from the given dictionary. The default label shares the
		/// AM branch, so any type other than FM or PM is handled as AM; an unknown unit value falls
		/// back to percent for AM and radians for PM.
		/// </summary>
		private Units GetAfSpectrumTraceUnit(IDataDictionary data)
		{
			switch (_demodType)
			{
				case DemodType.Am:
				default:
					IEnumParameter afSpectrumUnitAm = data.SafeGet<IEnumParameter>("AfSpectrumUnitAM");

					switch ((AfSpectrumUnitAM)afSpectrumUnitAm.Value)
					{
						case AfSpectrumUnitAM.DbAm:
							return UnitTerminations.DbAmUnits;

						case AfSpectrumUnitAM.DbcPerHz:
							return UnitTerminations.DbcPerHzUnits;

						case AfSpectrumUnitAM.Percent:
						default:
							return UnitTerminations.PercentUnits;
					}

				case DemodType.Fm:
					IEnumParameter afSpectrumUnitFm = data.SafeGet<IEnumParameter>("AfSpectrumUnitFM");

					if (afSpectrumUnitFm.Value.Equals(AfSpectrumUnitFM.DbHz))
					{
						return UnitTerminations.DbHzUnits;
					}

					return UnitTerminations.FrequencyUnits;

				case DemodType.Pm:
					IEnumParameter afSpectrumUnitPm = data.SafeGet<IEnumParameter>("AfSpectrumUnitPM");

					switch ((AfSpectrumUnitPM)afSpectrumUnitPm.Value)
					{
						case AfSpectrumUnitPM.DBRadian:
							return UnitTerminations.DbRadianUnits;

						case AfSpectrumUnitPM.DBDegree:
							return UnitTerminations.DbDegreeUnits;

						case AfSpectrumUnitPM.Degree:
							return UnitTerminations.DegreeUnits;

						case AfSpectrumUnitPM.Radian:
						default:
							return UnitTerminations.RadianUnits;
					}
			}
		}

		/// <summary>
		/// Same mapping as GetAfSpectrumTraceUnit, but reads the cached fields, so it relies on the
		/// constructor having fetched the parameter for the current demod type.
		/// </summary>
		private ValueConverter GetAfSpectrumTraceYConverter(IDataDictionary data)
		{
			switch (_demodType)
			{
				case DemodType.Am:
				default:
					switch ((AfSpectrumUnitAM)_afSpectrumUnitAm.Value)
					{
						case AfSpectrumUnitAM.DbAm:
							return new NumericConverter(new Units("dBam"), 3);

						case AfSpectrumUnitAM.DbcPerHz:
							return new NumericConverter(new Units("dBc/Hz"), 3);

						case AfSpectrumUnitAM.Percent:
						default:
							return new PercentConverter("{0:f2}");
					}

				case DemodType.Fm:
					if (_afSpectrumUnitFm.Value.Equals(AfSpectrumUnitFM.DbHz))
					{
						return new NumericConverter(new Units("dBHz"), 3);
					}

					return new FrequencyConverter();

				case DemodType.Pm:
					switch ((AfSpectrumUnitPM)_afSpectrumUnitPm.Value)
					{
						case AfSpectrumUnitPM.DBRadian:
							return new NumericConverter(new Units("dBrad"), 3);

						case AfSpectrumUnitPM.DBDegree:
							return new NumericConverter(new Units("dBdeg"), 3);

						case AfSpectrumUnitPM.Degree:
							return new NumericConverter(new Units("deg, mdeg"), 3);

						case AfSpectrumUnitPM.Radian:
						default:
							return new NumericConverter(new Units("rad, mrad"), 3);
					}
			}
		}

		/// <summary>
		/// True when the AF spectrum unit is a dB unit; GetGraphY then uses values as they are
		/// instead of applying 20·log10.
		/// </summary>
		private bool IsAfSpectrumInLogScale()
		{
			switch (_demodType)
			{
				case DemodType.Am:
					return (((AfSpectrumUnitAM)_afSpectrumUnitAm.Value).Equals(AfSpectrumUnitAM.DbAm) ||
							((AfSpectrumUnitAM)_afSpectrumUnitAm.Value).Equals(AfSpectrumUnitAM.DbcPerHz));

				case DemodType.Fm:
					return ((AfSpectrumUnitFM)_afSpectrumUnitFm.Value).Equals(AfSpectrumUnitFM.DbHz);

				case DemodType.Pm:
					return (((AfSpectrumUnitPM)_afSpectrumUnitPm.Value).Equals(AfSpectrumUnitPM.DBRadian) ||
							((AfSpectrumUnitPM)_afSpectrumUnitPm.Value).Equals(AfSpectrumUnitPM.DBDegree));

				default:
					return false;
			}
		}

		/// <summary>
		/// Suffix text matching GetAfSpectrumTraceUnit's units; demod types other than AM, FM and
		/// PM get an empty suffix.
		/// </summary>
		private string GetAfSpectrumTraceUnitString()
		{
			switch (_demodType)
			{
				case DemodType.Am:
					switch ((AfSpectrumUnitAM)_afSpectrumUnitAm.Value)
					{
						case AfSpectrumUnitAM.DbAm:
							return "dBam";

						case AfSpectrumUnitAM.DbcPerHz:
							return "dBc/Hz";

						case AfSpectrumUnitAM.Percent:
						default:
							return "%";
					}

				case DemodType.Fm:
					if (_afSpectrumUnitFm.Value.Equals(AfSpectrumUnitFM.DbHz))
					{
						return "dBHz";
					}

					return "Hz";

				case DemodType.Pm:
					switch ((AfSpectrumUnitPM)_afSpectrumUnitPm.Value)
					{
						case AfSpectrumUnitPM.DBRadian:
							return "dBrad";

						case AfSpectrumUnitPM.DBDegree:
							return "dBdeg";

						case AfSpectrumUnitPM.Degree:
							return "deg";

						case AfSpectrumUnitPM.Radian:
						default:
							return "rad";
					}
			}

			return "";
		}

		/// <summary>
		/// Only valid for PM, the only type for which the waveform unit is cached.
		/// </summary>
		private bool IsRadians()
		{
			return ((DemodWfmUnitPM)_demodWfmUnitPm.Value == DemodWfmUnitPM.Radian);
		}

		/// <summary>
		/// In delta mode an absolute position becomes an offset from the reference marker: with the
		/// reference at 1 MHz, dragging to 1.2 MHz writes 200 kHz. ReferenceTo is 1-based.
		/// </summary>
		public override void SetX(int index, double val)
		{
			if (Graph.MarkerInfo.IsDelta(GetMode(index)))
			{
				int referenceTo = GetReferenceTo(index);
				double referenceValue = Dictionary.SafeGet<IDoubleParameterArray>("MarkerXAbs")[referenceTo - 1].Value;

				val -= referenceValue;

			}
			Dictionary.SafeGet<IDoubleParameterArray>(Keys.XSetter)[index].Value = val;
		}

		/// <summary>
		/// Markers not in Fixed mode ignore Y writes without error.
		/// </summary>
		public override void SetY(int index, double value)
		{
			if (GetMode(index) == Presentation.Graph.MarkerMode.Fixed)
			{
				Dictionary.SafeGet<ISwitchableParameterArray>(Keys.Y)[index].Value = value;
			}
		}

		public override string GetYString(int index)
		{
			if (!GetState(index))
			{
				return "";
			}

			ISwitchableParameter data = Dictionary.SafeGet<ISwitchableParameterArray>(Keys.Y)[index];

			AssignYUnits(index);

			return data.FormattedValue;
		}

		/// <summary>
		/// Selects the active sub-parameter with the same rules as GetGraphY's non-Stereo branch,
		/// then sets the display suffix for the demod type. Combinations not listed keep whatever
		/// suffix was set before; AM and FM leave it untouched in delta mode.
		/// </summary>
		private void AssignYUnits(int index)
		{
			IEnumParameter markerMode = Dictionary.SafeGet<IEnumParameterArray>(Keys.Mode)[index];
			IEnumParameter traceNumber = Dictionary.SafeGet<IEnumParameterArray>(Keys.TraceNumber)[index];
			ISwitchableParameter markerY = Dictionary.SafeGet<ISwitchableParameterArray>(Keys.Y)[index];

			MarkerTrace traceNumberValue = (MarkerTrace) traceNumber.Value;

			bool drawingDeltaMarker = ((Presentation.Graph.MarkerMode)markerMode.Value == Presentation.Graph.MarkerMode.Delta);

			if (drawingDeltaMarker)
			{
				markerY.ActiveParameterIndex = ((traceNumberValue == MarkerTrace.AfSpect ||
				                                 traceNumberValue == MarkerTrace.Input ||
				                                 traceNumberValue == MarkerTrace.Diff) 
					? 1 : 2);
			}
			else
			{
				markerY.ActiveParameterIndex = ((traceNumberValue == MarkerTrace.Input ||
				                                 traceNumberValue == MarkerTrace.Diff)
					? 0 : 2);
			}

			// AM normal markers: Input in dBm, waveform traces in percent, AF spectrum in its
			// chosen unit.
			if (_demodType == DemodType.Am && !drawingDeltaMarker)
			{
				switch (traceNumberValue)
				{
					case MarkerTrace.Input:
						((INumericParameter)markerY).FormattedValueSuffix = "dBm";
						break;

					case MarkerTrace.Sum:
					case MarkerTrace.Right:
					case MarkerTrace.Left:
					case MarkerTrace.Pre:
						((INumericParameter)markerY).FormattedValueSuffix = "%";
						break;

					case MarkerTrace.AfSpect:
						((INumericParameter)markerY).FormattedValueSuffix = GetAfSpectrumTraceUnitString();
						break;
				}
			}

			// FM normal markers: Input and Diff in dBm, waveform traces including Click in Hz.
			if (_demodType == DemodType.Fm && !drawingDeltaMarker)
			{
				switch (traceNumberValue)
				{
					case MarkerTrace.Input:
					case MarkerTrace.Diff:
						((INumericParameter)markerY).FormattedValueSuffix = "dBm";
						break;

					case MarkerTrace.Sum:
					case MarkerTrace.Right:
					case MarkerTrace.Left:
					case MarkerTrace.Pre:
					case MarkerTrace.Click:
						((INumericParameter)markerY).FormattedValueSuffix = "Hz";
						break;

					case MarkerTrace.AfSpect:
						((INumericParameter)markerY).FormattedValueSuffix = GetAfSpectrumTraceUnitString();
						break;
				}
			}

			// PM sets a waveform suffix in both modes; Input and AF spectrum suffixes are set only
			// for normal markers.
			if (_demodType == DemodType.Pm)
			{
				if (drawingDeltaMarker)
				{
					switch (traceNumberValue)
					{
						case MarkerTrace.Sum:
						case MarkerTrace.Pre:
						case MarkerTrace.Right:
						case MarkerTrace.Left:
							((INumericParameter)markerY).FormattedValueSuffix = (DemodWfmUnitPM)_demodWfmUnitPm.Value == DemodWfmUnitPM.Degree ? "deg" : "rad";
							break;
					}
				}
				else
				{
					switch (traceNumberValue)
					{
						case MarkerTrace.Input:
							((INumericParameter)markerY).FormattedValueSuffix = "dBm";
							break;

						case MarkerTrace.Sum:
						case MarkerTrace.Left:
						case MarkerTrace.Right:
						case MarkerTrace.Pre:
							((INumericParameter)markerY).FormattedValueSuffix = (DemodWfmUnitPM)_demodWfmUnitPm.Value == DemodWfmUnitPM.Degree ? "deg" : "rad";
							break;

						case MarkerTrace.AfSpect:
							((INumericParameter)markerY).FormattedValueSuffix = GetAfSpectrumTraceUnitString();
							break;
					}
				}
			}
		}
	}
}
