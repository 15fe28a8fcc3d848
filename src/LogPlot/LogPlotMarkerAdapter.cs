/*
 * Translates between a generic graph marker model and log plot marker parameters kept in a
 * parameter dictionary. The graph works in log10 of frequency while the parameters hold linear Hz,
 * so the X and band-edge getters take log10 after clamping to the start or stop offset, and the
 * setters raise 10 to the given power. Delta markers convert a graph position into Hz, decades or
 * octaves relative to the reference marker. The string getters build marker readouts by combining
 * formatted parameter text with unit labels chosen from the marker mode, delta scale, marker
 * function and RMS noise type.
 */
using Agilent.SA.Measurements.LogPlot;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using System;
using Xsa.Presentation.Graph;
using MarkerMode = Xsa.Presentation.Graph.MarkerMode;
using Agilent.SA.Vsa;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.LogPlot
{
	public class LogPlotMarkerAdapter : MarkerAdapter
	{
        /// <summary>
        /// Unit suffixes appended to readouts: DB for delta Y in dB, the other four for integrated
        /// noise values.
        /// </summary>
        private static string DB = "dB";
        private static string DEG = "Deg";
        private static string RAD = "rad";
        private static string SEC = "sec";
        private static string DBC = "dBc";

        public LogPlotMarkerAdapter(IViewDataEx viewData) : base(viewData, false)
		{
			// Maps each generic marker key to the log plot parameter name; an empty string marks a
			// key this measurement doesn't provide, and the band width methods return early when
			// their key is empty.
			Keys = new MarkerAdapter.KeyNames
			{
				SelectedMarker = "SelectedMarker",
				Mode = "MarkerTypeEnum",
				ReferenceTo = "ReferenceTo",
				XPoint = "MarkerXPosition",
				X = "MarkerXValue",
				Y = "MarkerYValue",
				Z = string.Empty,
				XSetter = "MarkerXValue",
				GraphY = "MarkerYValue",
				TableY = "MarkerYValue",
				State = "MarkerState",
				TraceNumber = "MarkerTraceEnum",
				ContinuousPeak = string.Empty,
				Function = NameStrings.MarkerFunctionType,
				BandLeft = NameStrings.MarkerBandLeft,
				BandRight = NameStrings.MarkerBandRight,
				FunctionWidth = NameStrings.MarkerBandSpan,
				DrawCrossLine = "MarkerLines",
				ZeroDelta = "ZeroDeltaAction",
				SettingsDiagram = "SettingsDiagram"
			};

			// Initalizing the modeconverter, Wing converter. This is a
			// workaround for the MarkerMode and BandFunctionMode not matching
			// the Markermode in base class. This is fixed by doing a translation
			// between the modes based on their names
			ModeConverter = (int mode) => {
				switch(mode)
				{
					case (int) MarkerTypeEnum.Normal:
						return MarkerMode.Normal;
					case (int) MarkerTypeEnum.Delta:
						return MarkerMode.Delta;
					case (int) MarkerTypeEnum.Off:
						return MarkerMode.Off;
					// Any other value raises a debug assertion and falls back to Off, so an
					// unknown mode hides the marker rather than throwing.
					default:
						AssertUtil.DebugAssert(typeof(MarkerAdapter).ToString(), false, "Unknown MarkerMode type", "Unknown MarkerMode type: " + mode);
						return MarkerMode.Off;
				}
			};

			// All three band functions draw power-style wings; Off draws none, and any other value
			// asserts and falls back to Off.
			WingTypeConverter = (int func) => {
				switch (func) {
					case (int)MarkerFunctionType.IntegNoise:
					case (int)MarkerFunctionType.ResidualFM:
					case (int)MarkerFunctionType.SSB_Phase_Noise:
						return MarkerWingType.Power;
					case (int)MarkerFunctionType.Off:
						return MarkerWingType.Off;
					default:
						AssertUtil.DebugAssert(typeof(MarkerAdapter).ToString(), false, "Unknown BandFunctionMode type", "Unknown BandFunctionMode type: "+func);
						return MarkerWingType.Off;
				}
			};

			// In LogPlot the index of the TraceNumberEnum is 1 based(TRACE1,TRACE2,TRACE3)
			// where Markers can be assigned to either TRACE 1,2 or 3. To get this in sync with
			//the trace formats, which is 0 based, the marker trace number has to be reduced
			//by 1
			TraceNumberConverter = (int n) => {
				return n-1;
			};
		}

		/// <summary>
		/// Get the Marker X Value
		/// </summary>
		/// <return> The marker x value in Log10(Hz)</return>
		/// <param name="index">Marker Index to get the X from</param>
		public override double GetX(int index)
		{
            // MarkerAbsX holds the marker's absolute position in linear Hz, even for delta
            // markers, whose X parameter holds the offset instead.
            double xOut = Dictionary.SafeGet<IDoubleParameterArray>("MarkerAbsX")[index].Value;
			IFrequencyParameter startOffset = Dictionary.SafeGet<IFrequencyParameter>(NameStrings.StartOffset);
			// Values below the start offset's minimum are raised to it before the log; for example
			// 1e4 Hz above the minimum gives 4.0.
			if(xOut<startOffset.MinValue)
				xOut = startOffset.MinValue;
			return Math.Log10(xOut);
		}

		/// <summary>
		/// Returns the left band edge in log10(Hz), raised to at least the current start offset
		/// value (not its minimum as in GetX); returns 0 when there is no left-band key.
		/// </summary>
		public override double GetLeftWidth(int index)
		{
			if(Keys.BandLeft == string.Empty)
				return 0;
			double SpanLeftLimit = Dictionary.SafeGet<IDoubleParameterArray>(Keys.BandLeft)[index].Value;
			IFrequencyParameter StartOffset = Dictionary.SafeGet<IFrequencyParameter>(NameStrings.StartOffset);
			if(SpanLeftLimit<StartOffset.Value)
				SpanLeftLimit = StartOffset.Value;
			return Math.Log10(SpanLeftLimit);
		}

		/// <summary>
		/// Inverse of GetLeftWidth: the graph value is log10(Hz), so a value of 3 stores 1000 Hz.
		/// </summary>
		public override void SetLeftWidth(int index, double value)
		{
			if (Keys.BandLeft == string.Empty)
				return;
			double linValue = Math.Pow(10, value);
			Dictionary.SafeGet<IDoubleParameterArray>(Keys.BandLeft)[index].Value = linValue;
		}

		/// <summary>
		/// Returns the right band edge in log10(Hz), lowered to at most the current stop offset
		/// value; returns 0 when there is no right-band key.
		/// </summary>
		public override double GetRightWidth(int index)
		{
			if(Keys.BandRight == string.Empty)
				return 0;
			double SpanRightLimit = Dictionary.SafeGet<IDoubleParameterArray>(Keys.BandRight)[index].Value;
			IFrequencyParameter StopOffset = Dictionary.SafeGet<IFrequencyParameter>(NameStrings.StopOffset);
			if(SpanRightLimit>StopOffset.Value)
				SpanRightLimit = StopOffset.Value;
			return Math.Log10(SpanRightLimit);
		}

		public override void SetRightWidth(int index, double value)
		{
			if (Keys.BandRight == string.Empty)
				return;
			double linValue = Math.Pow(10, value);
			Dictionary.SafeGet<IDoubleParameterArray>(Keys.BandRight)[index].Value = linValue;
		}

		/// <summary>
		/// Normal markers show the X parameter's own formatted text; delta markers in Hz do the
		/// same, while Octaves and Decades show the raw number with a unit word; Off or any other
		/// mode or scale gives an empty string.
		/// </summary>
		public string GetXString(int index)
		{
			string result = "";
			if (GetMode(index) == MarkerMode.Normal)
			{
				result = Dictionary.SafeGet<IDoubleParameterArray>(Keys.X)[index].FormattedValue;
			}
			else if (GetMode(index) == MarkerMode.Delta)
			{
				DeltaMarkerScale deltaScaleType = GetDeltaMarkerScaleType(index);
                double markerDeltaX = Dictionary.SafeGet<IDoubleParameterArray>(Keys.X)[index].Value;

				switch (deltaScaleType)
				{
					case DeltaMarkerScale.Hz:
						result = Dictionary.SafeGet<IDoubleParameterArray>(Keys.X)[index].FormattedValue;
						break;
					// The raw double is printed unformatted, so a delta of about 3.32 octaves
					// shows every digit the conversion produced.
					case DeltaMarkerScale.Octaves:
						result = markerDeltaX + " " + SoftpanelResources.Octaves;
						break;
					case DeltaMarkerScale.Decades:
						result = markerDeltaX + " " + SoftpanelResources.Decades;
						break;
					default:
						break;
				}
			}
			return result;
		}

		protected override string GetXFormattedValue(int index)
		{
			return GetXString(index);
		}

		public override string GetYString(int index)
		{
			// The Y string takes the form of: Normal Marker: #.## dBc/Hz
			//                                 Delta Marker:  #.## {Scale Type}
			if(!GetState(index))
				return "";

			if (GetMarkerFunctionType(index) != MarkerFunctionType.Off)
			{
				return GetFunctionalValueString(index);
			}

			string result = "";
			// Y and TableY both map to MarkerYValue, so this reads the same parameter that
			// GetFunctionalValueString uses.
			IDoubleParameter yParam = (IDoubleParameter)Dictionary.SafeGet<IDoubleParameterArray>(Keys.Y)[index];
			string yVal = yParam.FormattedValue; // "#.## dBc/Hz" or "#.##"
			var markerMode = GetMode(index);
			switch (markerMode)
			{
				case MarkerMode.Normal:
					result = yVal + " " + SoftpanelResources.Methods.DBcPerHz();
					break;
				case MarkerMode.Delta:
					// For delta markers only the text before the first space is kept, dropping any
					// unit the formatter added; for example "-3.20 dB" becomes "-3.20" followed by
					// the scale's unit.
					string [] DeltayVal = yVal.Split(new Char [] {' '});
					var deltaScaleType = GetDeltaMarkerScaleType(index);
					result = DeltayVal[0] + " " + GetYUnit(deltaScaleType);
					break;
			}
			return result;
		}

		/// <summary>
		/// Only the three Y scales have units; for Hz, Octaves or Decades the unit is empty and the
		/// readout ends in a trailing space.
		/// </summary>
		private string GetYUnit(DeltaMarkerScale deltaMarkerScale) 
		{
            string result = "";
            switch (deltaMarkerScale)
            {
                case DeltaMarkerScale.dB:
                    result = DB;
                    break;
                case DeltaMarkerScale.dBPerDecade:
                    result = SoftpanelResources.DbPerDecade;
                    break;
                case DeltaMarkerScale.dBPerOctave:
                    result = SoftpanelResources.DbPerOctave;
                    break;
            }
            return result;
		}

		public string GetFunctionWidthString(int index)
		{
			return Dictionary.SafeGet<IDoubleParameterArray>(Keys.FunctionWidth)[index].FormattedValue;
		}

		/// <summary>
		/// Gives the annotation label for the marker's band function; SSB phase noise is labelled
		/// with the Average text, and Off gives an empty string.
		/// </summary>
		public string GetFunctionString(int index)
		{
			MarkerFunctionType func = GetMarkerFunctionType(index);
            string result = "";

            switch (func)
            {
                case MarkerFunctionType.IntegNoise:
                    result = SoftpanelResources.IntegNoiseAnnot;
                    break;
                case MarkerFunctionType.ResidualFM:
                    result = SoftpanelResources.ResidualFMAnnot;
                    break;
                case MarkerFunctionType.SSB_Phase_Noise:
                    result = SoftpanelResources.Average;
                    break;
                case MarkerFunctionType.Off:
                    break;
            }
            return result;
        }

		public string GetFunctionalValueString(int index)
		{
            if (!GetState(index))
                return "";

            ///////////////////////////////////////////////////////
            //
            //  To follow the format of SSA for phase noise
            //  functionality value use formatted value and add
            //  a dBc/Hz at the end
            //  Ex. -105.12 dBc/Hz
            //
            ///////////////////////////////////////////////////////

            // get value string from instr data
            IDoubleParameter yParam = (IDoubleParameter)Dictionary.SafeGet<IDoubleParameterArray>(Keys.TableY)[index];
            string yVal = yParam.FormattedValue;

            // convert func type to string
            MarkerFunctionType func = GetMarkerFunctionType(index);

            // Each function gets its own unit: SSB phase noise in dBc/Hz, residual FM in Hz,
            // integrated noise in the chosen RMS noise unit; Off returns the bare formatted value
            // and any unlisted function returns an empty string.
            switch (func)
            {
                case MarkerFunctionType.SSB_Phase_Noise:
                    return yVal + " " + SoftpanelResources.Methods.DBcPerHz();

                case MarkerFunctionType.ResidualFM:  // Hz
                    return yVal + " " + SoftpanelResources.Methods.Hz();

                case MarkerFunctionType.IntegNoise:
                    // convert rms noise type to string
                    MarkerRmsNoiseType noiseType = GetMarkerRmsNoiseType(index);
                    string noiseTypeString = "";
                    // An RMS noise type outside these four leaves no unit, so the formatted value
                    // is returned alone.
                    switch (noiseType)
                    {
                        case MarkerRmsNoiseType.Degrees:
                            noiseTypeString = " " + DEG; 
                            break;
                        case MarkerRmsNoiseType.Radians:
                            noiseTypeString = " " + RAD;
                            break;
                        case MarkerRmsNoiseType.Seconds:
                            noiseTypeString = " " + SEC; 
                            break;
                        case MarkerRmsNoiseType.dBc:
                            noiseTypeString = " " + DBC;
                            break;
                    }
                    return yVal + noiseTypeString;

                case MarkerFunctionType.Off:
                    return yVal;
            }

            return "";
        }

        /// <summary>
        /// Reads the marker's function from the shared enum array by marker index and casts its
        /// value to the function enum.
        /// </summary>
        public MarkerFunctionType GetMarkerFunctionType(int index)
        {
            MarkerFunctionType func =
                (MarkerFunctionType)Dictionary.SafeGet<IEnumParameterArray>(NameStrings.MarkerFunctionType)[index].Value;
            return func;
        }
        public MarkerRmsNoiseType GetMarkerRmsNoiseType(int index)
        {
            MarkerRmsNoiseType func =
                (MarkerRmsNoiseType)Dictionary.SafeGet<IEnumParameterArray>(NameStrings.MarkerRmsNoiseType)[index].Value;
            return func;
        }
        public DeltaMarkerScale GetDeltaMarkerScaleType(int index)
        {
            DeltaMarkerScale func =
                (DeltaMarkerScale)Dictionary.SafeGet<IEnumParameterArray>(NameStrings.DeltaMarkerScale)[index].Value;
            return func;
        }

        /// <summary>
        /// Takes Y from the measurement's marker data handler, not from the parameter dictionary
        /// that the string getters read.
        /// </summary>
        public override double GetGraphY(int index)
        {
            var measurement = Measurement.GetInterface<ICommonMarkerDataHandler>();
            return measurement.GetMarkerAbsYPosition(index);
        }

        public override void SetMarkerYProperties(ResultValueEx paramValue)
        {
            base.SetMarkerYProperties(paramValue);
            // The Y label shows the selected marker's function annotation; one is subtracted from
            // the selected number before it is used as an array index.
            paramValue.LabelFunc = () =>
                GetFunctionString(GetSelectedNumber()-1) + " ";
        }

		/// <summary>
		/// The incoming value is a graph position in log10(Hz), so what is stored depends on
		/// whether the marker is a delta marker and, if so, on its delta scale.
		/// </summary>
		public override void SetX(int index, double val)
		{
			double xSet = 0;
			if (MarkerInfo.IsDelta(GetMode(index)))
			{
				double refXValue = Math.Pow(10, val);
				int ReferenceTo = GetReferenceTo(index);
				// ReferenceTo is one-based, so one is subtracted to index the reference marker's
				// absolute position in Hz.
				double xTmp = Dictionary.SafeGet<IDoubleParameterArray>("MarkerAbsX")[ReferenceTo-1].Value;
				DeltaMarkerScale scaleType = GetDeltaMarkerScaleType(index);
				switch(scaleType)
				{
					// With the reference at 1000 Hz and val = 4 (10 kHz), Hz stores 9000, Decades
					// stores 4 - 3 = 1, and Octaves stores log2(10000) - log2(1000), about 3.32;
					// any other scale leaves xSet at 0.
					case DeltaMarkerScale.Hz:
						xSet = refXValue - xTmp;
						break;
					case DeltaMarkerScale.Decades: 
						double xReferenceLog10 = Math.Log10(xTmp);
						xSet = val - xReferenceLog10;
						break;
					case DeltaMarkerScale.Octaves:
						double refXValueLog2 = Math.Log(refXValue, 2);
						double xReferenceLog2 = Math.Log(xTmp, 2);
						xSet = refXValueLog2 - xReferenceLog2;
						break;
				}
			}
			else
			{
				xSet = Math.Pow(10, val);
			}
			// Normal and non-delta markers store the linear frequency, so val = 4 writes 10000 Hz.
			Dictionary.SafeGet<IDoubleParameterArray>(Keys.XSetter)[index].Value = xSet;
		}
	}
}
