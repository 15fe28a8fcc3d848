/*
 * Extends the amplitude Y-scale view data for noise figure. It adds a selected-trace choice and,
 * whenever the selected trace or one of the three trace data types changes, rebinds the reference
 * level, scale per division, Y reference position and auto-scaling values to the parameters of the
 * trace now in effect. GetSelectedTraceDataParam picks that trace from the layout and the selected
 * trace, and both SwitchYScaleParams and the top/bottom modifier rely on it. Top and bottom values
 * are added only when IsNfa holds for the data.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using System;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.NoiseFigure
{
    internal class NfigAmpYScaleViewData : AmplitudeYScaleViewData
    {

        public NfigAmpYScaleViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
            // These parameters are fetched before the dependency value below is built, since that
            // value lists them as its triggers.
            this._selectedTrace = base.Data.SafeGet<IEnumParameter>(NameStrings.SelectedTrace);
            this._trace1DataType = base.Data.SafeGet<IEnumParameter>(NameStrings.Trace1DataType);
            this._trace2DataType = base.Data.SafeGet<IEnumParameter>(NameStrings.Trace2DataType);
            this._meterTraceDataType = base.Data.SafeGet<IEnumParameter>(NameStrings.MeterViewTraceDataType);
            this._layout = base.Data.SafeGet<IEnumParameter>(NameStrings.Layout);
            EnumParamValue traceParamValue = new EnumParamValue(base.Data, NameStrings.SelectedTrace);
            traceParamValue.LabelFunc = new Func<string>(SoftpanelResources.Methods.SelectTrace);
            base.AddValue(traceParamValue);
            // Any change to the selected trace or to one of the three trace data types calls
            // OnSelectedTraceChanged, which rebinds the Y-scale values; the layout parameter is
            // not among these triggers.
            base.AddValue(new DependencyValue(base.Data, "YScaleParamsDep", true, new object[]
            {
                this._selectedTrace,
                this._trace1DataType,
                this._trace2DataType,
                this._meterTraceDataType
            })
            {
                ChangedAction = new Action(this.OnSelectedTraceChanged)
            });
            if (NoiseFigureFunctions.IsNfa(base.Data))
            {
                this.AddTopBottomValues();
            }
        }

        private void AddTopBottomValues()
        {
            // Both the top and bottom modifiers rerun UpdateTopBottomViewValue when any of these
            // four parameters changes, so units, converter and visibility follow the shown trace
            // and layout.
            string[] paramNames = new string[]
            {
                NameStrings.Trace1DataType,
                NameStrings.Trace2DataType,
                NameStrings.SelectedTrace,
                NameStrings.Layout
            };
            // Starts in dB with three digits; these units and this converter stay until the
            // modifier replaces them for the current trace data type.
            NumericParamValue topValue = new NumericParamValue(base.Data.SafeGet<IDoubleParameter>(NameStrings.YScaleTopValueUi))
            {
                LabelFunc = new Func<string>(SoftpanelResources.Methods.TopValue),
                Units = UnitTerminations.DbUnits,
                Converter = new NumericConverter(UnitTerminations.DbUnits, 3),
                Modifier = new ValueModifier<ParamValue>(base.Data, new Action<ParamValue>(this.UpdateTopBottomViewValue), paramNames)
            };
            NumericParamValue bottomValue = new NumericParamValue(base.Data.SafeGet<IDoubleParameter>(NameStrings.YScaleBottomValueUi))
            {
                LabelFunc = new Func<string>(SoftpanelResources.Methods.BottomValue),
                Units = UnitTerminations.DbUnits,
                Converter = new NumericConverter(UnitTerminations.DbUnits, 3),
                Modifier = new ValueModifier<ParamValue>(base.Data, new Action<ParamValue>(this.UpdateTopBottomViewValue), paramNames)
            };
            base.AddValue(topValue);
            base.AddValue(bottomValue);
        }

        private void UpdateTopBottomViewValue(ParamValue pv)
        {
            // Units come from the data type of the trace in effect, as chosen by
            // GetSelectedTraceDataParam.
            NFTraceDataType currentTrace = (NFTraceDataType)this.GetSelectedTraceDataParam().Value;
            Units units = NfigAmplitudeUtil.GetYScaleUnits(currentTrace);
            ((NumericParamValue)pv).Units = units;
            // Temperature traces get a temperature converter instead of a plain numeric converter
            // with three digits.
            if (currentTrace == NFTraceDataType.Temperature)
            {
                pv.Converter = new TemperatureConverter(1);
            }
            else
            {
                pv.Converter = new NumericConverter(units, 3);
            }
            // Top and bottom are shown only in the Sep layout.
            pv.IsVisible = ((NoiseFigureEnums.Layout)this._layout.Value == NoiseFigureEnums.Layout.Sep);
            pv.NotifyChange();
        }

        private void OnSelectedTraceChanged()
        {
            this.SwitchYScaleParams();
        }

        /// <summary>
        /// Rebinds the four shared Y-scale values in place, so the same entries on screen edit a
        /// different trace's parameters; the casts require these keys to already exist in Values.
        /// </summary>
        public void SwitchYScaleParams()
        {
            NumericParamValue refValue = (NumericParamValue)base.Values["ReferenceLevel"];
            NumericParamValue divValue = (NumericParamValue)base.Values["ScalePerDivision"];
            ParamValue yRefPosition = (ParamValue)base.Values["YRefPosition"];
            ParamValue yAutoScaling = (ParamValue)base.Values["YAutoScaling"];
            string yAutoScalingName = NameStrings.AutoScaling1;
            IEnumParameter currentTraceParameter = this.GetSelectedTraceDataParam();
            NoiseFigureEnums.MarkerTraceEnum selectedMeas = (NoiseFigureEnums.MarkerTraceEnum)this._selectedTrace.Value;
            IEnumParameter layoutParam = base.Data.SafeGet<IEnumParameter>(NameStrings.Layout);
            // Auto-scaling follows the same choice as the trace data type: Sep with Trace2 uses
            // AutoScaling2, Meter uses AutoScalingMeterView, and every other case keeps
            // AutoScaling1.
            if ((NoiseFigureEnums.Layout)layoutParam.Value == NoiseFigureEnums.Layout.Sep && selectedMeas == NoiseFigureEnums.MarkerTraceEnum.Trace2)
            {
                yAutoScalingName = NameStrings.AutoScaling2;
            }
            else if ((NoiseFigureEnums.Layout)layoutParam.Value == NoiseFigureEnums.Layout.Meter)
            {
                yAutoScalingName = NameStrings.AutoScalingMeterView;
            }
            IDoubleParameter refLevelParam;
            IDoubleParameter scaleDivParam;
            IEnumParameter refPositionParam;
            // The helper returns the reference level, scale per division and reference position
            // parameters for this layout and trace data type.
            NfigAmplitudeUtil.GetYScaleParams(base.Data, (NoiseFigureEnums.Layout)layoutParam.Value, currentTraceParameter, out refLevelParam, out scaleDivParam, out refPositionParam);
            refValue.SafeSwapParam(refLevelParam);
            divValue.SafeSwapParam(scaleDivParam);
            // In Meter layout, or when no reference position parameter is returned, YRefPosition
            // keeps the parameter it was already bound to.
            if ((NoiseFigureEnums.Layout)layoutParam.Value != NoiseFigureEnums.Layout.Meter && refPositionParam != null)
            {
                yRefPosition.SafeSwapParam(refPositionParam);
            }
            yAutoScaling.SafeSwapParam<IBooleanParameter>(base.Data, yAutoScalingName, null);
            // Units are updated after the swap so that they apply to the newly bound reference and
            // division values.
            NfigAmplitudeUtil.UpdateYScaleUnits(refValue, divValue, currentTraceParameter);
        }

        /// <summary>
        /// Example: Sep with Trace2 selected returns the trace 2 data type; Sep with any other
        /// trace returns trace 1; Meter returns the meter view data type; any other layout returns
        /// trace 1.
        /// </summary>
        private IEnumParameter GetSelectedTraceDataParam()
        {
            IEnumParameter currentTraceDataParam = this._trace1DataType;
            NoiseFigureEnums.MarkerTraceEnum markerTrace = (NoiseFigureEnums.MarkerTraceEnum)this._selectedTrace.Value;
            IEnumParameter layoutParam = base.Data.SafeGet<IEnumParameter>(NameStrings.Layout);
            if ((NoiseFigureEnums.Layout)layoutParam.Value == NoiseFigureEnums.Layout.Sep)
            {
                if (markerTrace == NoiseFigureEnums.MarkerTraceEnum.Trace2)
                {
                    currentTraceDataParam = this._trace2DataType;
                }
            }
            else if ((NoiseFigureEnums.Layout)layoutParam.Value == NoiseFigureEnums.Layout.Meter)
            {
                currentTraceDataParam = this._meterTraceDataType;
            }
            return currentTraceDataParam;
        }

        private IEnumParameter _selectedTrace;

        private IEnumParameter _trace1DataType;

        private IEnumParameter _trace2DataType;

        private IEnumParameter _meterTraceDataType;

        private IEnumParameter _layout;
    }
}
