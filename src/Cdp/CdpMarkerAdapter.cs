/*
 * Adapts the shared marker adapter to code domain power traces by mapping marker roles to this
 * measurement's parameter names and turning marker type integers into modes. For LSCH_Slot
 * markers, GetGraphX multiplies the stored X by the chips per symbol for the current code level,
 * and SetX divides by it, so the two calls undo each other. Delta markers take their Y straight
 * from the trace array chosen by FakeMarkerTrace. The X input field rebinds and resets its label
 * and unit whenever the selected marker, mode, trace or display enable changes, using two lookup
 * tables keyed by trace type.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.CodeDomainWcdma;
using Agilent.SA.Measurements.DemodMeasUtil;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Cdp
{
    class CdpMarkerAdapter : MarkerAdapter
    {
        /// <summary>
        /// Holds the X label for each trace type, where the true key is used in delta mode and
        /// false in any other mode. GetXLabelFunc indexes this table directly, so only these four
        /// trace types have labels.
        /// </summary>
        private readonly Dictionary<MarkerTrace, Dictionary<bool, Func<string>>> _traceTypeLabelTable = new Dictionary<MarkerTrace, Dictionary<bool, Func<string>>>()
        {
            {
                MarkerTrace.LSCH_Slot,
                new Dictionary<bool, Func<string>>()
                {
                    {true, SoftpanelResources.Methods.MarkerSymbolDeltaTime},
                    {false, SoftpanelResources.Methods.MarkerSymbolTime}
                }
            },
            {
                MarkerTrace.LSCH_TSTD_Slot,
                new Dictionary<bool, Func<string>>()
                {
                    {true, SoftpanelResources.Methods.MarkerChipDeltaTime},
                    {false, SoftpanelResources.Methods.MarkerChipTime}
                }
            },
            {
                MarkerTrace.DPCH_Slot,
                new Dictionary<bool, Func<string>>()
                {
                    {true, SoftpanelResources.Methods.MarkerCodeDeltaNumber},
                    {false, SoftpanelResources.Methods.MarkerCodeNumber}
                }
            },
            {
                MarkerTrace.EDPDCH_Slot,
                new Dictionary<bool, Func<string>>()
                {
                    {true, SoftpanelResources.Methods.MarkerCodeDeltaNumber},
                    {false, SoftpanelResources.Methods.MarkerCodeNumber}
                }
            },
        };

        /// <summary>
        /// Unit text for each trace type, read by SetUnit. The code-number traces get a single
        /// space here, and SetUnit gives them no units instead.
        /// </summary>
        private readonly Dictionary<MarkerTrace, string> _unitMarkerTraceTable = new Dictionary<MarkerTrace, string>()
        {
            {MarkerTrace.LSCH_Slot, SoftpanelResources.SymbolUnit},
            {MarkerTrace.LSCH_TSTD_Slot, SoftpanelResources.ChipsUnit},
            {MarkerTrace.DPCH_Slot, " "},
            {MarkerTrace.EDPDCH_Slot, " "},
        };

        /// <summary>
        /// Trace types whose X input field the modifier updates. It is not assigned in this class,
        /// so it must be set before the modifier in SetInputMarkerXProperties first runs.
        /// </summary>
        public List<MarkerTrace> MarkerTraceList { get; set; }

        public CdpMarkerAdapter(IViewDataEx viewData)
            : base(viewData, false)
        {
            // Maps the base adapter's roles to parameter names in this measurement's dictionary;
            // roles given string.Empty have no parameter here.
            Keys = new KeyNames
            {
                SelectedMarker = "SelectedMarker",
                Mode = NameStrings.MarkerType,
                ReferenceTo = NameStrings.MarkerRefTrace,
                XPoint = NameStrings.MarkerXIndex,
                X = NameStrings.MarkerXPosition,
                Y = NameStrings.MarkerYPosition,
                Z = string.Empty,
                XSetter = NameStrings.MarkerXPosition,
                GraphX = NameStrings.MarkerAbsXPosition,
                GraphY = NameStrings.MarkerYPosition,
                TableY = string.Empty,
                State = NameStrings.MarkerState,
                TraceNumber = NameStrings.MarkerTrace,
                ContinuousPeak = string.Empty,
                Function = string.Empty,
                BandLeft = string.Empty,
                BandRight = string.Empty,
                FunctionWidth = string.Empty,
                DrawCrossLine = string.Empty,
                ZeroDelta = "ZeroDeltaAction",
                SettingsDiagram = "SettingsDiagram"
            };

            // An unknown marker type raises a debug assertion and is then treated as Off, so the
            // call does not fail.
            ModeConverter = mode =>
            {
                switch (mode)
                {
                    case (int)Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Normal:
                        return MarkerMode.Normal;
                    case (int)Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Delta:
                        return MarkerMode.Delta;
                    case (int)Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Off:
                        return MarkerMode.Off;
                    default:
                        AssertUtil.DebugAssert(typeof(MarkerAdapter).ToString(), false, "Unknown MarkerType type", "Unknown MarkerType type: " + mode);
                        return MarkerMode.Off;
                }
            };
        }

            /// <summary>
            /// Non-delta markers use the base Y. A delta marker reads trace FakeMarkerTrace - 1,
            /// because trace numbers start at 1, at the rounded X index. For example, X 4.6 reads
            /// element 5 if the trace has at least 6 points.
            /// </summary>
            public override double GetGraphY(int index)
            {
                IEnumParameterArray markerTypeArray = Dictionary.SafeGet<IEnumParameterArray>(NameStrings.MarkerType);
                if (!markerTypeArray[index].Value.Equals(MarkerDepInfos.MarkerType.Delta))
                {
                    return base.GetGraphY(index);
                }
                var traceArray = Dictionary.SafeGet<SAListParameterArray<double>>(NameStrings.TraceArray);
                var fakeTrace = Dictionary.SafeGet<IIntParameterArray>(NameStrings.FakeMarkerTrace);
                var markerX = Dictionary.SafeGet<IDoubleParameterArray>(NameStrings.MarkerXIndex);
                // An empty trace, a NaN X or an X outside the trace each give NaN instead of an
                // index error.
                if (traceArray[fakeTrace[index].Value - 1].Value.Length == 0)
                {
                    return double.NaN;
                }
                if (double.IsNaN(markerX[index].Value))
                {
                    return double.NaN;
                }
                // The lower bound tests the raw X, so -0.3 gives NaN even though it rounds to 0.
                // The upper bound tests the rounded X, so on a 10-point trace 9.4 reads element 9
                // and 9.5 rounds to 10 and gives NaN.
                if (markerX[index].Value < 0 || Math.Round(markerX[index].Value) >= traceArray[fakeTrace[index].Value - 1].Value.Length)
                {
                    return double.NaN;
                }
                return traceArray[fakeTrace[index].Value - 1].Value[(int)Math.Round(markerX[index].Value)];
            }

            /// <summary>
            /// For LSCH_Slot, the graph X is the stored position times chips per symbol; with 4
            /// chips per symbol, a stored 10 plots at 40. Other traces pass through unchanged.
            /// </summary>
            public override double GetGraphX(int index)
            {
                MarkerTrace traceType = (MarkerTrace)Dictionary.SafeGet<IEnumParameterArray>(NameStrings.MarkerTrace)[index].Value;

                if (traceType == MarkerTrace.LSCH_Slot)
                {
                    IIntParameter markersOffsetPList = Dictionary.SafeGet<IIntParameter>(Agilent.SA.Measurements.CodeDomainWcdma.NameStrings.SresCodeLevel);
                    int chips = WcdmaCommonUtil.GetChipsPerSymbolByCodeLevel(markersOffsetPList.Value);

                    return base.GetGraphX(index) * chips;
                }

                return base.GetGraphX(index);
            }

            /// <summary>
            /// Reverses GetGraphX: for LSCH_Slot, 40 with 4 chips per symbol is stored as 10. The
            /// division is floating point, so a value that is not a multiple of chips per symbol is
            /// stored as a fraction.
            /// </summary>
            public override void SetX(int index, double val)
            {
                MarkerTrace traceType = (MarkerTrace)Dictionary.SafeGet<IEnumParameterArray>(NameStrings.MarkerTrace)[index].Value;
                if(traceType == MarkerTrace.LSCH_Slot)
                {
                    IIntParameter markersOffsetPList = Dictionary.SafeGet<IIntParameter>(Agilent.SA.Measurements.CodeDomainWcdma.NameStrings.SresCodeLevel);
                    int chips = WcdmaCommonUtil.GetChipsPerSymbolByCodeLevel(markersOffsetPList.Value);

                    base.SetX(index, val/chips);
                    return;
                }

                base.SetX(index, val);
            }

            /// <summary>
            /// Formats MarkerXPosition directly, not the scaled graph X, with no decimals, so 12.6
            /// shows as "13" followed by the symbol or chip unit.
            /// </summary>
            protected override string GetXFormattedValue(int index)
            {
                MarkerTrace traceType = (MarkerTrace)Dictionary.SafeGet<IEnumParameterArray>(NameStrings.MarkerTrace)[index].Value;

                if (traceType == MarkerTrace.LSCH_Slot)
                {
                    var posArray = Dictionary.SafeGet<IDoubleParameterArray>(NameStrings.MarkerXPosition);
                    var pos = posArray[index];
                    return pos.Value.ToString("F0") + " " + SoftpanelResources.SymbolUnit;
                }

                if (traceType == MarkerTrace.LSCH_TSTD_Slot)
                {
                    var posArray = Dictionary.SafeGet<IDoubleParameterArray>(NameStrings.MarkerXPosition);
                    var pos = posArray[index];
                    return pos.Value.ToString("F0") + " " + SoftpanelResources.ChipsUnit;
                }

                return base.GetXFormattedValue(index);
            }

            /// <summary>
            /// Sets the code-number label first, then adds a modifier that runs again whenever the
            /// selected marker, mode, trace number or display enable changes.
            /// </summary>
            public override void SetInputMarkerXProperties(NumericParamValue paramValue, IDataDictionary model)
            {
                var markerXArray = model.SafeGet<IDoubleParameterArray>(Keys.X);

                paramValue.LabelFunc = SoftpanelResources.Methods.MarkerCodeNumber;

                paramValue.Modifier = new ValueModifier<ParamValue>(pv =>
                {
                    // The update is skipped while the display is disabled.
                    if (!IsDisplayEnabled())
                    {
                        return;
                    }

                    // The selected marker number starts at 1, so subtracting 1 gives the array
                    // index.
                    int selected = GetSelectedNumber() - 1;
                    MarkerTrace traceType = (MarkerTrace)Dictionary.SafeGet<IEnumParameterArray>(NameStrings.MarkerTrace)[selected].Value;
                    // For trace types not in MarkerTraceList, the field keeps its current binding,
                    // label and unit.
                    if (!MarkerTraceList.Contains(traceType))
                    {
                        return;
                    }
                    // Binds the field to the selected marker's X parameter and shows it only while
                    // that marker's state is on.
                    pv.SafeSwapParam(markerXArray[selected]);
                    pv.IsVisible = GetState(selected);

                    pv.LabelFunc = GetXLabelFunc();
                    SetUnit(paramValue);

                    pv.RefreshMetadata();
                }, model[Keys.SelectedMarker], model[Keys.Mode], model[Keys.TraceNumber], DisplayEnable);
            }

            /// <summary>
            /// Picks the label from the selected marker's trace type and mode; for example,
            /// DPCH_Slot in delta mode gives MarkerCodeDeltaNumber.
            /// </summary>
            private Func<string> GetXLabelFunc()
            {
                int selected = GetSelectedNumber() - 1;
                MarkerTrace traceType = (MarkerTrace)Dictionary.SafeGet<IEnumParameterArray>(NameStrings.MarkerTrace)[selected].Value;
                return _traceTypeLabelTable[traceType][MarkerInfo.IsDelta(GetMode(selected))];
            }

            /// <summary>
            /// Code-number traces, DPCH_Slot and EDPDCH_Slot, show one decimal and no units, such
            /// as "3.0". Symbol and chip traces show no decimals with their unit. The cast below
            /// needs a NumericParamValue argument.
            /// </summary>
            private void SetUnit(ParamValue paramValue)
            {
                int selected = GetSelectedNumber() - 1;
                MarkerTrace traceType = (MarkerTrace)Dictionary.SafeGet<IEnumParameterArray>(NameStrings.MarkerTrace)[selected].Value;
                string unit = _unitMarkerTraceTable[traceType];
                paramValue.Converter = (traceType == MarkerTrace.DPCH_Slot || traceType == MarkerTrace.EDPDCH_Slot) ? new SingleUnitConverter(unit, "{0:f1}") : new SingleUnitConverter(unit, "{0:f0}");
                var numericParamValue = (NumericParamValue)paramValue;
                numericParamValue.Units = (traceType == MarkerTrace.DPCH_Slot || traceType == MarkerTrace.EDPDCH_Slot) ? Units.NoUnits : new Units(unit);
            }
        }
}
