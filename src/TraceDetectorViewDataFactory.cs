/*
 * Builds per-trace soft-panel view data. The base class creates one ViewData per trace, all
 * sharing the same measurement, ValuesInfo and service context, and it looks up the "WhichTrace"
 * label set if one exists. The derived factory then fills these ViewData objects in its
 * constructor. A single trace gets only a trace-type selector and an optional restart action.
 * Multiple traces each get trace type, restart, view/blank mode, and clear actions, according to
 * which keys ValuesInfo.KeyMap holds. Restart actions must be added after the trace-type value,
 * because their labels are looked up from the trace's current type. Actions are wrapped in
 * undo/redo transactions only when an undo manager is registered and disk access is allowed.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GPSA;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using System;
using System.Collections.Generic;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    public abstract class TraceDetectorViewDataFactoryBase
    {
        /// <summary>
        /// Stays null when EnumTypeDictionary has no "WhichTrace" entry.
        /// </summary>
        protected Dictionary<object, LabelProvider> _traceEnumMemberList;

        protected ValuesInfo ValuesInfo { get; private set; }
        protected Keysight.XFramework.Common.ServiceContext ServiceContext { get; private set; }

        /// <summary>
        /// Index i holds the view data for trace i. The count equals the numOfTraces given to the
        /// constructor.
        /// </summary>
        public List<ViewData> ViewDataList { get; private set; }

        protected TraceDetectorViewDataFactoryBase(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext serviceContext, int numOfTraces)
        {
            this.ValuesInfo = info;
            this.ViewDataList = new List<ViewData>();
            this.ServiceContext = serviceContext;

            // Each ViewData is built from the same meas, info and serviceContext. Only the trace
            // index used later tells them apart.
            for (int i = 0; i < numOfTraces; i++)
            {
                this.ViewDataList.Add(new ViewData(meas, info, serviceContext));
            }
            if (ValuesInfo.EnumTypeDictionary.ContainsKey("WhichTrace"))
            {
                _traceEnumMemberList = ValuesInfo.EnumTypeDictionary["WhichTrace"];
            }
        }
    }

    public class TracePanelViewDataFactory : TraceDetectorViewDataFactoryBase
    {
        /// <summary>
        /// Maps a trace-type value to the label function for its restart action. Null means no
        /// restart actions are created, and a trace type missing from the table makes the
        /// Dictionary indexer throw when the label is looked up.
        /// </summary>
        public Dictionary<object, Func<string>> RestartActionLabelTable { get; private set; }

        public TracePanelViewDataFactory(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext serviceContext, int numOfTraces, Dictionary<object, Func<string>> restartActionLabels)
            : base(meas, info, serviceContext, numOfTraces)
        {
            this.RestartActionLabelTable = restartActionLabels;
            // Exactly one trace takes the scalar path. Any other count, including zero, takes the
            // per-trace array path, which does nothing for zero traces.
            if (numOfTraces == 1)
            {
                AddParamValues();
            }
            else
            {
                AddParamArrayValues();
            }

        }

        private void AddParamValues()
        {
            if (this.ValuesInfo.KeyMap.ContainsKey("TraceTypeArray"))
            {
                // The trace-type value must already be in ViewDataList[0] before restart is added.
                // The non-ClearAndWrite restart path reads it back from Values.
                AddTraceTypeParamValue();
                // As in the multi-trace path, restart is skipped when RestartActionLabelTable is
                // null.
                if (RestartActionLabelTable != null)
                {
                    AddRestartParamValue(0);
                }
            }
        }


        public void AddTraceTypeParamValue()
        {
            // The single-trace path reads "TraceTypeArray" as a plain enum parameter, not as an
            // array.
            IEnumParameter paramArray = ViewDataList[0].GetParameter<IEnumParameter>("TraceTypeArray");
            Dictionary<object, LabelProvider> enumLabels = null;
            if (ValuesInfo.EnumTypeDictionary.ContainsKey("TraceTypeArray"))
            {
                enumLabels = ValuesInfo.EnumTypeDictionary["TraceTypeArray"];
            }
            // This is checked after "TraceTypeArray", so "TraceTypeLabels" wins when both entries
            // exist.
            if (ValuesInfo.EnumTypeDictionary.ContainsKey("TraceTypeLabels"))
            {
                enumLabels = ValuesInfo.EnumTypeDictionary["TraceTypeLabels"];
            }

            EnumParamValue traceTypeViewVal;
            if (enumLabels != null)
            {
                traceTypeViewVal = new EnumParamValue(paramArray, enumLabels, "TraceTypeArray")
                {
                    LabelFunc = SoftpanelResources.Methods.TraceType
                };
            }
            else
            {
                // With no label set, a null enumerable is passed, so the value is built with no
                // custom labels.
                traceTypeViewVal = new EnumParamValue(paramArray, (IEnumerable<object>)null, "TraceTypeArray")
                {
                    LabelFunc = SoftpanelResources.Methods.TraceType
                };
            }
            ViewDataList[0].AddValue(traceTypeViewVal);
        }

        private void AddParamArrayValues()
        {
            for (int traceNumber = 0; traceNumber < ViewDataList.Count; traceNumber++)
            {
                WhichTrace loopTrace = (WhichTrace)traceNumber;
                // The restart action depends on the trace-type value, so both sit under the same
                // key check and keep this order.
                if (this.ValuesInfo.KeyMap.ContainsKey("TraceTypeArray"))
                {
                    AddTraceTypeArrayParamValue(traceNumber);
                    if (RestartActionLabelTable != null)
                    {
                        AddRestartParamValue(traceNumber);
                    }
                }
                if (this.ValuesInfo.KeyMap.ContainsKey("TraceViewBlank"))
                {
                    AddTraceViewBlankParamValue(traceNumber);
                }
                if (this.ValuesInfo.KeyMap.ContainsKey("ClearTraceAction"))
                {
                    AddClearTraceParamValue(traceNumber);
                }
                if (this.ValuesInfo.KeyMap.ContainsKey("ClearAllTracesAction"))
                {
                    AddClearAllTracesParamValue(traceNumber);
                }
            }
        }

        private void AddTraceTypeArrayParamValue(int traceNumber)
        {
            IEnumParameterArray paramArray = ViewDataList[traceNumber].GetParameter<IEnumParameterArray>("TraceTypeArray");
            Dictionary<object, LabelProvider> enumLabels = null;

            // Same precedence as the scalar path: "TraceTypeLabels" overrides "TraceTypeArray"
            // when both exist.
            if (ValuesInfo.EnumTypeDictionary.ContainsKey("TraceTypeArray"))
            {
                enumLabels = ValuesInfo.EnumTypeDictionary["TraceTypeArray"];
            }

            if (ValuesInfo.EnumTypeDictionary.ContainsKey("TraceTypeLabels"))
            {
                enumLabels = ValuesInfo.EnumTypeDictionary["TraceTypeLabels"];
            }

            EnumParamValue traceTypeViewVal = CreateTraceTypeEnumParamValue(traceNumber, paramArray, enumLabels);
            ViewDataList[traceNumber].AddValue(traceTypeViewVal);
        }

        /// <summary>
        /// Derived factories can override this to change how a trace's type selector is built.
        /// </summary>
        protected virtual EnumParamValue CreateTraceTypeEnumParamValue(int traceNumber, IEnumParameterArray paramArray, Dictionary<object, LabelProvider> enumLabels)
        {
            Func<string> labelFunc = SoftpanelResources.Methods.TraceType;
            // A per-measurement label in ValuesInfo.LabelFuncs replaces the default trace-type
            // title.
            if (this.ValuesInfo.LabelFuncs.ContainsKey("TraceTypeArray"))
            {
                labelFunc = this.ValuesInfo.LabelFuncs["TraceTypeArray"];
            }
            // The enum type comes from the runtime type of element 0's value, so the array must
            // have at least one element.
            var traceTypeViewVal = new EnumParamValue(paramArray, traceNumber, paramArray[0].Value.GetType(), enumLabels, "TraceTypeArray")
            {
                LabelFunc = labelFunc
            };

            return traceTypeViewVal;
        }

        private void AddRestartParamValue(int traceNumber)
        {
            ActionValue restart;
            // With a "ClearAndWrite" key, restart writes the trace's current type back to its own
            // element. Otherwise it restarts the whole measurement.
            if (ValuesInfo.KeyMap.ContainsKey("ClearAndWrite"))
            {
                // This is captured by the closures below, so each restart acts on the array of its
                // own trace.
                var traceTypeArray = ViewDataList[traceNumber].GetParameter<IEnumParameterArray>("TraceTypeArray");
                restart = new ActionValue("ClearAndWrite", null)
                {
                    Action = new Action(() =>
                    {
                        Action traceTypeCallback = new Action(() =>
                        {
                            // Assigns the element its current value, writing the trace type again
                            // without changing it.
                            traceTypeArray[traceNumber].Value = traceTypeArray[traceNumber].Value;
                        });
                        IUndoRedoManager undoMgr = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<Keysight.SA.Data.IUndoRedoManager>();
                        if (undoMgr != null)
                        {
                            // The callback is recorded as an undo/redo transaction only when an
                            // undo manager exists and disk access is allowed. In every other case
                            // it runs directly.
                            if (LicenseUtil.IsDiskAccessAllowed)
                            {
                                undoMgr.TransactChange(
                                    new SaveRecallUndoRedoItem(SoftpanelResources.ClearAndWrite, SoftpanelResources.Methods.ClearAndWrite, traceTypeCallback), traceTypeCallback);
                            }
                            else
                            {
                                traceTypeCallback();
                            }
                        }
                        else
                        {
                            traceTypeCallback();
                        }
                    }),
                    Undoable = false,
                    LabelFunc = this.RestartActionLabelTable[traceTypeArray[traceNumber].Value],

                    Modifier = new ValueModifier<ActionValue>((av) =>
                    {
                        // When the trace type changes, the restart label is looked up again in the
                        // table, so the key always names the current type's restart label.
                        av.LabelFunc = this.RestartActionLabelTable[traceTypeArray[traceNumber].Value];
                    }, traceTypeArray[traceNumber]),
                };

                ViewDataList[traceNumber].AddValue(restart);
            }
            else
            {
                // This cast relies on the trace-type EnumParamValue having been added to this
                // ViewData first.
                EnumParamValue restartEnum = (EnumParamValue)ViewDataList[traceNumber].Values["TraceTypeArray"];
                restart = CreateRestartActionValue(restartEnum);
                ViewDataList[traceNumber].AddValue(restart);
            }
        }

        /// <summary>
        /// Derived factories can override this to supply their own restart action. The default
        /// restarts the measurement, under the same undo conditions as ClearAndWrite.
        /// </summary>
        protected virtual ActionValue CreateRestartActionValue(EnumParamValue traceTypeViewValue)
        {
            ActionValue restart = new ActionValue("Restart", null)
            {
                Action = new Action(() =>
                {
                    IUndoRedoManager undoMgr = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<Keysight.SA.Data.IUndoRedoManager>();
                    if (undoMgr != null)
                    {
                        if (LicenseUtil.IsDiskAccessAllowed)
                        {
                            undoMgr.TransactChange(
                                new SaveRecallUndoRedoItem("Restart", () => "Restart", Xsa.Presentation.Utils.SweepPanelUtils.RestartMeasurement),
                                Xsa.Presentation.Utils.SweepPanelUtils.RestartMeasurement);
                        }
                        else
                        {
                            Xsa.Presentation.Utils.SweepPanelUtils.RestartMeasurement();
                        }
                    }
                    else
                    {
                        Xsa.Presentation.Utils.SweepPanelUtils.RestartMeasurement();
                    }
                }),
                LabelFunc = this.RestartActionLabelTable[traceTypeViewValue.Value],
                Modifier = new ValueModifier<ActionValue>((av) =>
                {
                    // Besides relabelling, the modifier refreshes metadata and makes restart
                    // read-only whenever the trace-type value is read-only.
                    av.LabelFunc = this.RestartActionLabelTable[traceTypeViewValue.Value];
                    av.RefreshMetadata();
                    av.IsReadOnly = traceTypeViewValue.IsReadOnly;
                }, traceTypeViewValue)
            };
            return restart;
        }

        private void AddTraceViewBlankParamValue(int traceNumber)
        {
            // Both arrays are indexed by traceNumber. The mode value combines them, and each is
            // also exposed on its own as an on/off value.
            IBooleanParameterArray traceUpdateArray = ViewDataList[traceNumber].GetParameter<IBooleanParameterArray>("TraceUpdateArray");
            IBooleanParameterArray traceVisibleArray = ViewDataList[traceNumber].GetParameter<IBooleanParameterArray>("TraceVisibleArray");

            TraceModeParamValue traceMode = CreateTraceModeParamValue(traceNumber, traceUpdateArray, traceVisibleArray);
            ViewDataList[traceNumber].AddValue(traceMode);
            BooleanParamValue traceUpdate = new BooleanParamValue(traceUpdateArray, traceNumber, "TraceUpdateArray", BoolLabelType.OnOff);
            ViewDataList[traceNumber].AddValue(traceUpdate);
            BooleanParamValue traceVisible = new BooleanParamValue(traceVisibleArray, traceNumber, "TraceVisibleArray", BoolLabelType.OnOff);
            ViewDataList[traceNumber].AddValue(traceVisible);
        }

        protected virtual TraceModeParamValue CreateTraceModeParamValue(int traceNumber, IBooleanParameterArray traceUpdateArray, IBooleanParameterArray traceVisibleArray)
        {
            TraceModeParamValue viewBlank = new TraceModeParamValue("TraceViewBlank", traceNumber, traceUpdateArray, traceVisibleArray)
            {
                LabelFunc = SoftpanelResources.Methods.ViewBlankTitle,
            };

            return viewBlank;
        }

        private void AddClearTraceParamValue(int traceNumber)
        {
            // Action arguments are 1-based trace numbers, so trace index 0 is cleared with
            // argument 1.
            List<int> args = new List<int>() { traceNumber + 1 };
            RegisterActionKey(traceNumber, "ClearTraceAction", SoftpanelResources.Methods.ClearTrace, args, false);
        }

        private void AddClearTraceParamValue(WhichTrace trace)
        {
            List<WhichTrace> args = new List<WhichTrace>() { trace };
            RegisterActionKey((int)trace, "ClearTrace", SoftpanelResources.Methods.ClearTrace, args, false);
        }

        private void AddClearAllTracesParamValue(int traceNumber)
        {
            // Added to every trace's view data. Each copy is undoable and passes no arguments.
            RegisterActionKey(traceNumber, "ClearAllTracesAction", SoftpanelResources.Methods.ClearAllTraces, null, true);
        }

        private void RegisterActionKey(int traceNumber, string name, Func<string> label, System.Collections.IEnumerable args = null, bool undoable = false)
        {
            // The named ImmediateAction parameter is fetched from this trace's view data and
            // drives both branches.
            ImmediateAction action = ViewDataList[traceNumber].GetParameter<ImmediateAction>(name);
            ActionValue actionValue;
            // Undoable actions call the parameter's callback inside an undo transaction.
            // Non-undoable ones hand the ImmediateAction itself to the ActionValue.
            if (undoable)
            {
                actionValue = new ActionValue(name, args)
                {
                    LabelFunc = label,
                    Action = new Action(() =>
                    {
                        Action cb = new Action(() =>
                        {
                            if (action.CallbackDelegate != null)
                            {
                                // The callback is invoked with no arguments, so args reaches only
                                // the ActionValue and not this delegate. A null callback makes the
                                // action do nothing.
                                action.CallbackDelegate.DynamicInvoke();
                            }
                        });
                        IUndoRedoManager undoMgr = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<Keysight.SA.Data.IUndoRedoManager>();
                        if (undoMgr != null)
                        {
                            if (LicenseUtil.IsDiskAccessAllowed)
                            {
                                // The transaction is recorded under the action's name and label.
                                undoMgr.TransactChange(new SaveRecallUndoRedoItem(name, label, cb), cb);
                            }
                            else
                            {
                                cb();
                            }
                        }
                        else
                        {
                            cb();
                        }
                    })
                };
            }
            else
            {
                actionValue = new ActionValue(name, args)
                {
                    ImmediateAction = action,
                    LabelFunc = label
                };
            }
            ViewDataList[traceNumber].AddValue(actionValue);
        }
    }
}
