/*
 * Builds the view data for the trace functions, placing every value in ViewDataList[0]. It adds
 * From and To trace selectors when the matching enum parameters exist, and Copy and Exchange
 * actions that become read-only when both selectors pick the same trace. It then adds a
 * preset/clear label and the Preset All and Clear All actions, both given the same one-entry mode
 * list. Clear All runs its callback directly, or records it with the undo manager when one exists
 * and disk access is allowed.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GPSA;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Utils;

namespace Xsa.Presentation.SweptSA
{
    /// <summary>
    /// View data of trace copy function
    /// </summary>
    class TraceFunctionViewDataFactory : TraceDetectorViewDataFactoryBase
    {
        private Type tracesType = typeof(WhichTrace);

        /// <summary>
        /// The base is given a count of 1, and every value below goes into ViewDataList[0].
        /// </summary>
        public TraceFunctionViewDataFactory(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext, 1)
        {
            this.AddParameters();
        }

        private void AddParameters()
        {
            // If CopyFromTrace is missing or is not an enum parameter, no From selector is added
            // and fromTraceEnum stays null for the modifiers below.
            var fromTraceEnum = ViewDataList[0].Data["CopyFromTrace"] as IEnumParameter;
            if (fromTraceEnum != null)
            {
                // The selectable entries come from the base class's _traceEnumMemberList.
                var fromTrace = new EnumParamValue(fromTraceEnum, _traceEnumMemberList);
                fromTrace.LabelFunc = SoftpanelResources.Methods.FromTrace;
                ViewDataList[0].AddValue(fromTrace);
            }

            var toTraceEnum = ViewDataList[0].Data["CopyToTrace"] as IEnumParameter;
            if (toTraceEnum != null)
            {
                var toTrace = new EnumParamValue(toTraceEnum, _traceEnumMemberList);
                toTrace.LabelFunc = SoftpanelResources.Methods.ToTrace;
                ViewDataList[0].AddValue(toTrace);
            }

            var copyVal = ViewDataList[0].GetParameter<ImmediateAction>("TraceCopy");
            var copy = new ActionValue("TraceCopy")
                           {
                               ImmediateAction = copyVal,
                               LabelFunc = SoftpanelResources.Methods.Copy,
                               Modifier = new ValueModifier<ActionValue>(
                                       pv => pv.IsReadOnly = fromTraceEnum != null && toTraceEnum != null && fromTraceEnum.Value.Equals(toTraceEnum.Value), 
                                       fromTraceEnum,
                                       toTraceEnum)
                           };
            ViewDataList[0].AddValue(copy);

            var exchangeVal = ViewDataList[0].GetParameter<ImmediateAction>("TraceExchange");
            var exchange = new ActionValue("TraceExchange")
            {
                ImmediateAction = exchangeVal,
                LabelFunc = SoftpanelResources.Methods.Exchange,
                Modifier = new ValueModifier<ActionValue>(
                        pv => pv.IsReadOnly = fromTraceEnum != null && toTraceEnum != null && fromTraceEnum.Value.Equals(toTraceEnum.Value),
                        fromTraceEnum,
                        toTraceEnum)
            };
            ViewDataList[0].AddValue(exchange);


            // This label heads the preset and clear actions that follow.
            ViewDataList[0].AddValue(new LocalLabel("ClearedTrace") { LabelFunc = SoftpanelResources.Methods.PresetClear });

            // The preset and clear actions both receive this same one-entry mode list.
            List<int> appliedMode = new List<int> { 1 };
            var presetVal = ViewDataList[0].Data["PresetAllTraces"] as ImmediateAction;
            var preset = new ActionValue("PresetAllTraces", appliedMode)
            {
                ImmediateAction = presetVal,
                LabelFunc = SoftpanelResources.Methods.PresetAllTracesSingle,
            };
            ViewDataList[0].AddValue(preset);


            var clearVal = ViewDataList[0].Data["ClearAllTraces"] as ImmediateAction;
            // Undoable is false on the value itself, because the Action below creates its own undo
            // record through TransactChange.
            var clear = new ActionValue("ClearAllTraces", appliedMode)
                             {
                                 LabelFunc = SoftpanelResources.Methods.ClearAllTraces,
                                 Undoable = false,
                                 Action =
                                     () =>
                                         {
                                             var undoRedoMgr = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                                             Action clearAction = () =>
                                                                      {
                                                                          // The clear callback is invoked with the single
                                                                          // argument 0, and only when clearVal has a callback
                                                                          // delegate.
                                                                          if (clearVal.CallbackDelegate != null)
                                                                          {
                                                                              clearVal.CallbackDelegate.DynamicInvoke(
                                                                                  new object[] { 0 });
                                                                          }
                                                                      };

                                             // Without an undo manager the traces are cleared at
                                             // once and no undo record is kept.
                                             if (undoRedoMgr == null)
                                             {
                                                 clearAction();
                                             }
                                             else
                                             {
                                                 if (LicenseUtil.IsDiskAccessAllowed)
                                                 {
                                                     // When disk access is allowed, TransactChange
                                                     // receives a SaveRecallUndoRedoItem that wraps
                                                     // clearAction together with the ClearAllTraces
                                                     // labels, plus clearAction itself.
                                                     undoRedoMgr.TransactChange(
                                                         new SaveRecallUndoRedoItem(
                                                             SoftpanelResources.ClearAllTraces,
                                                             SoftpanelResources.Methods.ClearAllTraces, clearAction),
                                                         clearAction);
                                                 }
                                                 else
                                                 {
                                                     // When disk access is not allowed, the traces are
                                                     // cleared with no undo record.
                                                     clearAction();
                                                 }

                                             }
                                         }
                             };
            ViewDataList[0].AddValue(clear);
        }
    }
}
