/*
 * Adapts the trace panel for the ACP measurement so that trace controls lock according to the
 * AcpMeasurementMethod parameter. Trace type values get a modifier that recomputes read-only from
 * the current method and the trace number. The view/blank trace mode values get the same modifier
 * when the values info maps both SelectedTrace and AcpMeasurementMethod. Under GSM or Cdma2000
 * every trace is locked, and under Fast only trace number 0 stays editable. The restart action
 * keeps the base behavior but shows its own disabled message.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Agilent.SA.MAC;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using ResourceCatalog = Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation
{
    public class AcpTracePanelViewDataFactory : TracePanelViewDataFactory
    {
        public AcpTracePanelViewDataFactory(
            IMeasurementEx meas,
            ValuesInfo info,
            ServiceContext serviceContext,
            int numOfTraces,
            Dictionary<object, Func<string>> restartActionLabels)
            : base(meas, info, serviceContext, numOfTraces, restartActionLabels)
        {
            
        }

        protected override EnumParamValue CreateTraceTypeEnumParamValue(
            int traceNumber,
            IEnumParameterArray paramArray,
            Dictionary<object, LabelProvider> enumLabels)
        {
            // The method parameter always comes from the first view data, whatever trace this
            // value is built for.
            var measMethod = ViewDataList[0].GetParameter<IEnumParameter>("AcpMeasurementMethod");
            var traceTypeEnumParamValue=base.CreateTraceTypeEnumParamValue(traceNumber, paramArray, enumLabels);
            traceTypeEnumParamValue.DisabledMessageFunc = ResourceCatalog.SoftpanelResources.Methods.ParamCannotBeChangedInFastOrRbwMode;
            traceTypeEnumParamValue.Modifier = new ValueModifier<ParamValue>(pv => pv.IsReadOnly = 
            IsTraceButtonReadOnly((AclrEnum.MeasurementMethod)measMethod.Value, traceNumber), measMethod);
            return traceTypeEnumParamValue;
        }

        protected override ActionValue CreateRestartActionValue(EnumParamValue traceTypeViewValue )
        {
            var restartActionValue = base.CreateRestartActionValue(traceTypeViewValue);
            restartActionValue.DisabledMessageFunc = ResourceCatalog.SoftpanelResources.Methods.FuncUnavailableInFastOrRbwMode;
            return restartActionValue;
        }

        protected override TraceModeParamValue CreateTraceModeParamValue(int traceNumber, IBooleanParameterArray traceUpdateArray, IBooleanParameterArray traceVisibleArray)
        {
            // Both keys must be mapped. Otherwise the base trace mode value is used and no ACP
            // locking applies.
            if (ValuesInfo.KeyMap.ContainsKey("SelectedTrace") && ValuesInfo.KeyMap.ContainsKey("AcpMeasurementMethod"))
            {
                // Here the method parameter is read from the view data at this trace's index, so
                // traceNumber must be a valid index into ViewDataList.
                var measMethod = ViewDataList[traceNumber].GetParameter<IEnumParameter>("AcpMeasurementMethod");
                // Builds the view/blank value with key TraceViewBlank directly, without the base
                // factory, and labels it with the view-blank title.
                var traceModeParamValue = new TraceModeParamValue("TraceViewBlank", traceNumber, traceUpdateArray, traceVisibleArray, null)
                {
                    LabelFunc = ResourceCatalog.SoftpanelResources.Methods.ViewBlankTitle,
                    Modifier = new ValueModifier<TraceModeParamValue>(pv =>
                        pv.IsReadOnly = IsTraceButtonReadOnly((AclrEnum.MeasurementMethod)measMethod.Value, traceNumber), measMethod),
                    DisabledMessageFunc = ResourceCatalog.SoftpanelResources.Methods.ParamCannotBeChangedInFastOrRbwMode()
                };
                return traceModeParamValue;
            }
            else
            {
                return base.CreateTraceModeParamValue(traceNumber, traceUpdateArray, traceVisibleArray);
            }
        }

        /// <summary>
        /// Example: Fast with trace 0 returns false, while Fast with trace 2 returns true.
        /// Standard, or any method other than GSM, Cdma2000 and Fast, returns false for every
        /// trace.
        /// </summary>
        private bool IsTraceButtonReadOnly(AclrEnum.MeasurementMethod measMethod, int traceNumber)
        {
            var readOnly = false;
            if (measMethod == AclrEnum.MeasurementMethod.GSM || measMethod == AclrEnum.MeasurementMethod.Cdma2000)
            {
                readOnly = true;
            }
            else if (measMethod == AclrEnum.MeasurementMethod.Fast && traceNumber > 0)
            {
                readOnly = true;
            }
            return readOnly;
        }
    }
}
