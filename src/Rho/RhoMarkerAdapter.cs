/*
 * Adapts generic marker handling to this measurement's marker parameters. The constructor maps
 * each marker role to a data dictionary key and supplies a converter from the measurement's marker
 * type enum to MarkerMode. GetGraphY computes Y for delta markers itself: it reads the trace value
 * at the rounded marker x from the trace array and returns NaN when that is not possible, while
 * the other modes go to the base class. SetInputMarkerXProperties binds the X input to the
 * selected marker's parameter and labels it as a code number with a blank unit.
 */
using Agilent.SA.Measurements.WcdmaRho;
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rho
{
    internal class RhoMarkerAdapter : MarkerAdapter
    {
        public RhoMarkerAdapter(IViewDataEx viewData)
            : base(viewData, false)
        {
            // X and XSetter share "MarkerXPosition", and Y and GraphY share "MarkerYValue"; XPoint
            // names "MarkerXValue", which GetGraphY reads for delta markers. Roles set to
            // string.Empty get no key.
            Keys = new KeyNames
            {
                SelectedMarker = "SelectedMarker",
                Mode = "MarkerTypeEnum",
                ReferenceTo = "ReferenceTo",
                XPoint = "MarkerXValue",
                X = "MarkerXPosition",
                Y = "MarkerYValue",
                Z = string.Empty,
                XSetter = "MarkerXPosition",
                GraphX = NameStrings.MarkerAbsXPosition,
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
                SettingsDiagram = "SettingsDiagram",
            };

            // Any value other than Normal, Delta or Off raises a debug assertion and falls back to
            // MarkerMode.Off.
            ModeConverter = mode =>
                {
                    switch ((MarkerDepInfos.MarkerType)mode)
                    {
                        case MarkerDepInfos.MarkerType.Normal:
                            return MarkerMode.Normal;
                        case MarkerDepInfos.MarkerType.Delta:
                            return MarkerMode.Delta;
                        case MarkerDepInfos.MarkerType.Off:
                            return MarkerMode.Off;
                        default:
                            AssertUtil.DebugAssert(typeof(MarkerAdapter).ToString(), false,
                                                   "Unknown MarkerType type",
                                                   "Unknown MarkerType type: " + mode, null);
                            return MarkerMode.Off;
                    }
                }; 
        }

        public override double GetGraphY(int index)
        {
            var marketTypeArray = Dictionary.SafeGet<IEnumParameterArray>("MarkerTypeEnum");
            // Only delta markers are handled below; every other mode uses the base lookup.
            if (!Equals(marketTypeArray[index].Value, MarkerDepInfos.MarkerType.Delta))
            {
                return base.GetGraphY(index);
            }

            var traceArray = Dictionary.SafeGet<IListParameterArray>(NameStrings.TraceArray);
            // The fake marker trace number is one-based, hence the -1 when indexing: trace 2 reads
            // traceArray[1].
            var fakeMarkerTrace = Dictionary.SafeGet<IIntParameterArray>(NameStrings.FakeMarkerTrace);
            var markerXValue = Dictionary.SafeGet<IDoubleParameterArray>("MarkerXValue");

            // An empty trace has no point to read, so the marker gets no Y value.
            if (traceArray[fakeMarkerTrace[index].Value - 1].Value.Length == 0)
                return Double.NaN;

            if (Double.IsNaN(markerXValue[index].Value))
                return Double.NaN;

            // The range check uses the rounded x. For a 100-point trace, x = 99.4 rounds to 99 and
            // is read, x = 99.6 rounds to 100 and gives NaN, and x = -0.3 gives NaN even though it
            // would round to 0.
            if (markerXValue[index].Value < 0
                || Math.Round(markerXValue[index].Value) >= traceArray[fakeMarkerTrace[index].Value - 1].Value.Length)
            {
                return Double.NaN;
            }
            return (double)traceArray[fakeMarkerTrace[index].Value - 1].Value[(int)Math.Round(markerXValue[index].Value)];
        }

        public override void SetInputMarkerXProperties(NumericParamValue paramValue, IDataDictionary model)
        {
            var markerXArray = model.SafeGet<IDoubleParameterArray>(Keys.X);
            paramValue.LabelFunc = SoftpanelResources.Methods.MarkerCodeNumber;
            // The modifier is tied to the selected marker, mode, trace number and display enable
            // entries passed after it; while display is disabled it returns without changing pv.
            paramValue.Modifier = new ValueModifier<ParamValue>(pv =>
                                                                {
                                                                    if (!IsDisplayEnabled())
                                                                    {
                                                                        return;
                                                                    }

                                                                    // The selected marker number is one-based, so marker
                                                                    // 1 uses markerXArray[0].
                                                                    var markerNumber = GetSelectedNumber() - 1;
                                                                    pv.SafeSwapParam(markerXArray[markerNumber]);

                                                                    pv.IsVisible = GetState(markerNumber);
                                                                    pv.LabelFunc = GetXLabelFunc();
                                                                    SetUnit(paramValue);

                                                                    pv.RefreshMetadata();
                                                                }, 
                                    model[Keys.SelectedMarker], model[Keys.Mode],
                                    model[Keys.TraceNumber], DisplayEnable);
        }

        private Func<string> GetXLabelFunc()
        {
            var markerNumber = GetSelectedNumber() - 1;
            // A delta marker gets the delta code number label; every other mode gets the plain
            // code number label.
            if (MarkerInfo.IsDelta(GetMode(markerNumber)))
            {
                return SoftpanelResources.Methods.MarkerCodeDeltaNumber;
            }
            return SoftpanelResources.Methods.MarkerCodeNumber;
        }

        private void SetUnit(ParamValue paramValue)
        {
            // Blank unit and the format string {0:f1}, so a code of 12 is formatted as 12.0.
            paramValue.Converter = new SingleUnitConverter(" ", "{0:f1}");
            // SetInputMarkerXProperties passes its NumericParamValue here, so the cast holds on
            // that path.
            var numparamValue = (NumericParamValue)paramValue;
            numparamValue.Units = new Units(" ");
        }
    }
}
