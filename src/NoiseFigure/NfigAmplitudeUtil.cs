/*
 * Maps each noise-figure trace data type to its own set of Y-axis parameters: reference level,
 * scale per division and reference position. GetYScaleParams fetches those parameter objects from
 * a data dictionary. GetYScaleUnits and UpdateYScaleUnits pick and apply the matching units. The
 * CreateValuesInfo methods build ValuesInfo key maps that link the generic keys ScalePerDivision,
 * ReferenceLevel and YRefPosition to the type-specific parameter names. Meter view uses its own
 * parameter set with no reference position, and any trace type not listed is treated as noise
 * figure.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.NoiseFigure
{
    internal static class NfigAmplitudeUtil
    {
        /// <summary>
        /// Returns the Y scale parameter objects for the layout and the trace's data type through
        /// out parameters. In meter view only refLevel and scalePerDiv are set and refPosition
        /// stays null, so callers must handle a null position, for example through GetYRefPosition.
        /// Otherwise all three come from the dictionary under names chosen by traceData.Value. For
        /// example, Gain reads gainRefPosition, gainYRefValue and gainYScalePerDiv.
        /// </summary>
        public static void GetYScaleParams(IDataDictionary data, 
			NoiseFigureEnums.Layout layout, IEnumParameter traceData, out IDoubleParameter refLevel, 
            out IDoubleParameter scalePerDiv, out IEnumParameter refPosition)
        {
            // Initialize out variables to avoid compile time errors.
            refPosition = null;
            refLevel = null;
            scalePerDiv = null;

            // Meter view returns before traceData is read, so the trace data type plays no part in
            // this layout.
            if (layout == NoiseFigureEnums.Layout.MeterView)
            {
                refLevel = NoiseFigureAmptUtil.GetCurrentMeterViewYRefValueParameter(data);
                scalePerDiv = NoiseFigureAmptUtil.GetCurrentMeterViewScalePerDivParameter(data);
                return;
            }

			switch ((NFTraceDataType)traceData.Value)
			{
				case NFTraceDataType.Gain:
					{
						refPosition = data.SafeGet<IEnumParameter>(NameStrings.gainRefPosition) as IEnumParameter;

						refLevel = data.SafeGet<IDoubleParameter>(NameStrings.gainYRefValue) as IDoubleParameter;
						scalePerDiv = data.SafeGet<IDoubleParameter>(NameStrings.gainYScalePerDiv) as IDoubleParameter;
					}
					break;
				// An unlisted data type value falls through to the noise figure parameters rather
				// than leaving the outputs null.
				default:
				case NFTraceDataType.NoiseFigure:
					{
						refPosition = data.SafeGet<IEnumParameter>(NameStrings.noiseFigureRefPosition) as IEnumParameter;

						refLevel = data.SafeGet<IDoubleParameter>(NameStrings.noiseFigureYRefValue) as IDoubleParameter;
						scalePerDiv = data.SafeGet<IDoubleParameter>(NameStrings.noiseFigureYScalePerDiv) as IDoubleParameter;
					}
					break;
				case NFTraceDataType.NoiseFactor:
					{
						refPosition = data.SafeGet<IEnumParameter>(NameStrings.noiseFactorRefPosition) as IEnumParameter;

						refLevel = data.SafeGet<IDoubleParameter>(NameStrings.noiseFactorYRefValue) as IDoubleParameter;
						scalePerDiv = data.SafeGet<IDoubleParameter>(NameStrings.noiseFactorYScalePerDiv) as IDoubleParameter;
					}
					break;
				case NFTraceDataType.YFactor:
					{
						refPosition = data.SafeGet<IEnumParameter>(NameStrings.yFactorRefPosition) as IEnumParameter;

						refLevel = data.SafeGet<IDoubleParameter>(NameStrings.yFactorYRefValue) as IDoubleParameter;
						scalePerDiv = data.SafeGet<IDoubleParameter>(NameStrings.yFactorYScalePerDiv) as IDoubleParameter;
					}
					break;
				case NFTraceDataType.TEffective:
					{
						refPosition = data.SafeGet<IEnumParameter>(NameStrings.tEffectiveRefPosition) as IEnumParameter;

						refLevel = data.SafeGet<IDoubleParameter>(NameStrings.tEffectiveYRefValue) as IDoubleParameter;
						scalePerDiv = data.SafeGet<IDoubleParameter>(NameStrings.tEffectiveYScalePerDiv) as IDoubleParameter;
					}
					break;
				case NFTraceDataType.PHot:
					{
						refPosition = data.SafeGet<IEnumParameter>(NameStrings.pHotRefPosition) as IEnumParameter;

						refLevel = data.SafeGet<IDoubleParameter>(NameStrings.pHotYRefValue) as IDoubleParameter;
						scalePerDiv = data.SafeGet<IDoubleParameter>(NameStrings.pHotYScalePerDiv) as IDoubleParameter;
					}
					break;
				case NFTraceDataType.PCold:
					{
						refPosition = data.SafeGet<IEnumParameter>(NameStrings.pColdRefPosition) as IEnumParameter;

						refLevel = data.SafeGet<IDoubleParameter>(NameStrings.pColdYRefValue) as IDoubleParameter;
						scalePerDiv = data.SafeGet<IDoubleParameter>(NameStrings.pColdYScalePerDiv) as IDoubleParameter;
					}
					break;
			}
        }

		/// <summary>
		/// Updates the scale parameters with the units of the current trace Y axis.
		/// </summary>
		public static void UpdateYScaleUnits(NumericParamValue refLevel, NumericParamValue scalePerDiv, 
            IEnumParameter traceData)
		{
            NFTraceDataType dataType = (NFTraceDataType)traceData.Value;
            Units units = NfigAmplitudeUtil.GetYScaleUnits(dataType);
            // Both parameters get the same units. For example, a TEffective trace gives
            // temperature units to both the reference level and the scale per division.
            scalePerDiv.Units = units;
            refLevel.Units = units;
		}

        /// <summary>
        /// Picks units from the data type: NoiseFactor has no units and TEffective uses temperature
        /// units. Every other type, including Gain, YFactor, PHot and PCold, uses dB.
        /// </summary>
        public static Units GetYScaleUnits(NFTraceDataType traceDataType)
        {
          return (traceDataType == NFTraceDataType.NoiseFactor) 
                ? Units.NoUnits : (traceDataType == NFTraceDataType.TEffective) 
                 ? UnitTerminations.TemperatureUnits : UnitTerminations.DbUnits;
        }
		
        /// <summary>
        /// Adds three entries to valuesInfo.KeyMap that link generic view keys to the parameter
        /// names for currentTraceType. With isSecondTraceResult the keys get a 2 suffix
        /// (ScalePerDivision2, ReferenceLevel2, YRefPosition2). This keeps a second trace's entries
        /// beside the first trace's instead of reusing the same keys.
        /// </summary>
        public static void AddAmplitudeKeyMaps(ValuesInfo valuesInfo, 
            NFTraceDataType currentTraceType, bool isSecondTraceResult)
		{
			string yScalePerDivKey = isSecondTraceResult ? "ScalePerDivision2" : "ScalePerDivision";
			string yRefLevelKey = isSecondTraceResult ? "ReferenceLevel2" : "ReferenceLevel";
			string yRefPosKey = isSecondTraceResult ? "YRefPosition2" : "YRefPosition";

			switch (currentTraceType)
			{
				// Unlisted types map to the noise figure names, the same fallback GetYScaleParams
				// uses.
				default:
				case NFTraceDataType.NoiseFigure:
					{
						valuesInfo.KeyMap.Add(yScalePerDivKey, NameStrings.noiseFigureYScalePerDiv);
						valuesInfo.KeyMap.Add(yRefLevelKey, NameStrings.noiseFigureYRefValue);
						valuesInfo.KeyMap.Add(yRefPosKey, NameStrings.noiseFigureRefPosition);
						break;
					}
				case NFTraceDataType.Gain:
					{
						valuesInfo.KeyMap.Add(yScalePerDivKey, NameStrings.gainYScalePerDiv);
						valuesInfo.KeyMap.Add(yRefLevelKey, NameStrings.gainYRefValue);
						valuesInfo.KeyMap.Add(yRefPosKey, NameStrings.gainRefPosition);
						break;
					}
				case NFTraceDataType.NoiseFactor:
					{
						valuesInfo.KeyMap.Add(yScalePerDivKey, NameStrings.noiseFactorYScalePerDiv);
						valuesInfo.KeyMap.Add(yRefLevelKey, NameStrings.noiseFactorYRefValue);
						valuesInfo.KeyMap.Add(yRefPosKey, NameStrings.noiseFactorRefPosition);
						break;
					}
				case NFTraceDataType.YFactor:
					{
						valuesInfo.KeyMap.Add(yScalePerDivKey, NameStrings.yFactorYScalePerDiv);
						valuesInfo.KeyMap.Add(yRefLevelKey, NameStrings.yFactorYRefValue);
						valuesInfo.KeyMap.Add(yRefPosKey, NameStrings.yFactorRefPosition);
						break;
					}
				case NFTraceDataType.PHot:
					{
						valuesInfo.KeyMap.Add(yScalePerDivKey, NameStrings.pHotYScalePerDiv);
						valuesInfo.KeyMap.Add(yRefLevelKey, NameStrings.pHotYRefValue);
						valuesInfo.KeyMap.Add(yRefPosKey, NameStrings.pHotRefPosition);
						break;
					}
				case NFTraceDataType.PCold:
					{
						valuesInfo.KeyMap.Add(yScalePerDivKey, NameStrings.pColdYScalePerDiv);
						valuesInfo.KeyMap.Add(yRefLevelKey, NameStrings.pColdYRefValue);
						valuesInfo.KeyMap.Add(yRefPosKey, NameStrings.pColdRefPosition);
						break;
					}
				case NFTraceDataType.TEffective:
					{
						valuesInfo.KeyMap.Add(yScalePerDivKey, NameStrings.tEffectiveYScalePerDiv);
						valuesInfo.KeyMap.Add(yRefLevelKey, NameStrings.tEffectiveYRefValue);
						valuesInfo.KeyMap.Add(yRefPosKey, NameStrings.tEffectiveRefPosition);
						break;
					}
			}
		}

		/// <summary>
		/// Converts the measurement's reference position setting into the display's YRefPosition. A
		/// null parameter, as GetYScaleParams gives in meter view, yields MiddleRC, and so does any
		/// value other than Top or Bottom.
		/// </summary>
		public static YRefPosition GetYRefPosition(IEnumParameter refPosParam)
		{
			YRefPosition position = YRefPosition.MiddleRC;
			if (refPosParam != null)
			{
				switch ((NoiseFigureEnums.RefPosition)refPosParam.Value)
				{
					case NoiseFigureEnums.RefPosition.Top:
						{
							position = YRefPosition.TopRC;
							break;
						}
					case NoiseFigureEnums.RefPosition.Bottom:
						{
							position = YRefPosition.BottomRC;
							break;
						}
					case NoiseFigureEnums.RefPosition.Middle:
					default:
						{
							position = YRefPosition.MiddleRC;
							break;
						}
				}
			}

			return position;
		}

		/// <summary>
		/// Builds a key map for one trace only, using the keys without the 2 suffix.
		/// </summary>
		public static ValuesInfo CreateValuesInfoForResult(NFTraceDataType traceType)
		{
			ValuesInfo valuesInfo = new ValuesInfo();

			AddAmplitudeKeyMaps(valuesInfo, traceType, false);

			return valuesInfo;
		}

		/// <summary>
		/// Builds one key map for both traces, with six entries in all: trace 1's type under the
		/// plain keys and trace 2's type under the 2-suffixed keys. For example, trace 1 Gain and
		/// trace 2 YFactor map ReferenceLevel to gainYRefValue and ReferenceLevel2 to
		/// yFactorYRefValue.
		/// </summary>
		public static ValuesInfo CreateValuesInfoForResult(IDataDictionary data)
		{
			IEnumParameter trace1DataType = data.SafeGet<IEnumParameter>(NameStrings.Trace1DataType);
			NFTraceDataType trace1DataTypeValue = (NFTraceDataType)trace1DataType.Value;

			IEnumParameter trace2DataType = data.SafeGet<IEnumParameter>(NameStrings.Trace2DataType);
			NFTraceDataType trace2DataTypeValue = (NFTraceDataType)trace2DataType.Value;

			ValuesInfo valuesInfo = new ValuesInfo();

			// The current trace IDataDictionary
			AddAmplitudeKeyMaps(valuesInfo, trace1DataTypeValue, false);

			// Trace2 Data Dictionary
			AddAmplitudeKeyMaps(valuesInfo, trace2DataTypeValue, true);

			return valuesInfo;
		}

		/// <summary>
		/// Meter view counterpart of CreateValuesInfoForResult. It maps only ScalePerDivision and
		/// ReferenceLevel to the meter view parameter names and adds no reference position key, in
		/// line with GetYScaleParams leaving refPosition null for meter view. Unlisted types fall
		/// back to the noise figure names.
		/// </summary>
		public static ValuesInfo CreateValuesInfoForMeterResult(NFTraceDataType traceType)
		{
			ValuesInfo valuesInfo = new ValuesInfo();
			switch (traceType)
			{
				default:
				case NFTraceDataType.NoiseFigure:
					{
						valuesInfo.KeyMap.Add("ScalePerDivision", NameStrings.meterViewNfigYScalePerDiv);
						valuesInfo.KeyMap.Add("ReferenceLevel", NameStrings.meterViewNfigYRefValue);
						break;
					}
				case NFTraceDataType.Gain:
					{
						valuesInfo.KeyMap.Add("ScalePerDivision", NameStrings.meterViewGainYScalePerDiv);
						valuesInfo.KeyMap.Add("ReferenceLevel", NameStrings.meterViewGainYRefValue);
						break;
					}
				case NFTraceDataType.NoiseFactor:
					{
						valuesInfo.KeyMap.Add("ScalePerDivision", NameStrings.meterViewNfacYScalePerDiv);
						valuesInfo.KeyMap.Add("ReferenceLevel", NameStrings.meterViewNfacYRefValue);
					}
					break;
				case NFTraceDataType.YFactor:
					{
						valuesInfo.KeyMap.Add("ScalePerDivision", NameStrings.meterViewYfacYScalePerDiv);
						valuesInfo.KeyMap.Add("ReferenceLevel", NameStrings.meterViewYfacYRefValue);
					}
					break;
				case NFTraceDataType.TEffective:
					{
						valuesInfo.KeyMap.Add("ScalePerDivision", NameStrings.meterViewTeffYScalePerDiv);
						valuesInfo.KeyMap.Add("ReferenceLevel", NameStrings.meterViewTeffYRefValue);
					}
					break;
				case NFTraceDataType.PHot:
					{
						valuesInfo.KeyMap.Add("ScalePerDivision", NameStrings.meterViewPHotYScalePerDiv);
						valuesInfo.KeyMap.Add("ReferenceLevel", NameStrings.meterViewPHotYRefValue);
					}
					break;
				case NFTraceDataType.PCold:
					{
						valuesInfo.KeyMap.Add("ScalePerDivision", NameStrings.meterViewPColdYScalePerDiv);
						valuesInfo.KeyMap.Add("ReferenceLevel", NameStrings.meterViewPColdYRefValue);
					}
					break;
			}

			return valuesInfo;
		}
    }
}
