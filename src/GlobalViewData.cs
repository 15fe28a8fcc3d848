/*
 * Builds the view values for global settings. These are on/off toggles for the global center
 * frequency, plus the EMC standard and extended band limit when available, a guarded Restore
 * Defaults action, and optional simulation controls. Optional values are added only when their key
 * is in the key map or their parameter exists with the expected type. Restore Defaults shows a
 * warning first; on confirmation it runs a mode preset on a thread-pool thread, wrapped in an
 * undo/redo transaction when disk access is allowed.
 */
using System;
using System.Threading;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Agilent.SA.Application;
using Keysight.XFramework.Common;
using Units = Keysight.XFramework.Common.Units;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    /// <summary>
    /// Provides the "View Data" relating to <see cref="GlobalSettings"/>
    /// </summary>
    public class GlobalViewData : ViewData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalViewData"/> class.
        /// </summary>
        public GlobalViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            Measurement = meas;
            // Data is taken from the measurement before any values are added, because the calls
            // below read parameters from it.
            Data = Measurement.DataDictionary;

            AddOnOffValue("UseGlobalCF", SoftpanelResources.Methods.GlobalCenterFrequency);

            if (info.KeyMap.ContainsKey("UseGlobalEMCStd"))
            {
                AddOnOffValue("UseGlobalEMCStd", SoftpanelResources.Methods.GlobalEMCStd, null, ValuesInfo);
            }

            // The toggle appears only if the parameter exists, is boolean, and is currently true.
            // A missing entry or one of another type simply omits it.
            if (Data["GlobalBandLimitExtensionSupported"] is IBooleanParameter && ((IBooleanParameter)Data["GlobalBandLimitExtensionSupported"]).Value)
            {
                AddOnOffValue("UseGlobalExtendBandLimit", SoftpanelResources.Methods.GlobalExtendBandLimitUL);
            }

            ActionValue restoreValue = new ActionValue("RestoreDefaults");
            restoreValue.LabelFunc = () => SoftpanelResources.Methods.RestoreDefaults1();
            restoreValue.Action = () =>
                {
                    string Message = string.Format(MessageResource.MsgRestoreModeWarn, Environment.NewLine) + Environment.NewLine +
                                     MessageResource.MsgAreYouSure;

                    // onConfirm runs only after the warning dialog is accepted.
                    Action onConfirm = () =>
                        {
                            // The preset runs on a worker thread, so the confirming action returns
                            // without waiting for it.
                            ThreadPool.QueueUserWorkItem(obj =>
                            {
                                IStateManager ism = InstrumentServiceProvider.GetService<IStateManager>();
                                // If no state manager service is found, the action does nothing.
                                Action action = () => { if (ism != null) ism.Preset(PresetType.Mode); };

                                if (!LicenseUtil.IsDiskAccessAllowed)
                                {
                                    action();
                                }
                                else
                                {
                                    IUndoRedoManager undoRedoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                                    // The same action is given both to the undo item and as the
                                    // change to perform, so the preset runs once now through
                                    // TransactChange.
                                    undoRedoManager.TransactChange(new SaveRecallUndoRedoItem(SoftpanelResources.RestoreDefaults1,
                                        SoftpanelResources.Methods.RestoreDefaults1, action),
                                        action);
                                }
                            }, null);
                        };

                    WarnBeforeActionPopup.WarnDlgThenAction(context.Get<IDialogService>(), Message, onConfirm);
                };

            // The press itself is marked not undoable; any undo record comes from the
            // TransactChange call above.
            restoreValue.Undoable = false;
            AddValue(restoreValue);

            // SimulationOnOff
            if (info.KeyMap.ContainsKey("SimulationOnOff"))
            {
                // The as cast yields null for a missing or non-boolean parameter, and the value is
                // then skipped.
                IBooleanParameter param = Data[info.KeyMap["SimulationOnOff"]] as IBooleanParameter;
                if (param != null)
                {
                    var viewValue = new BooleanParamValue(param, "SimulationOnOff");
                    viewValue.InitLabelType = BoolLabelType.Verbose;
                    viewValue.LabelFunc = () => SoftpanelResources.Methods.Simulation();
                    AddValue(viewValue);
                }
            }

            // SimulationDataType
            if (info.KeyMap.ContainsKey("SimulationDataType"))
            {
                IIntParameter param = Data[info.KeyMap["SimulationDataType"]] as IIntParameter;
                if (param != null)
                {
                    var viewValue = new NumericParamValue(param, "SimulationDataType", true);
                    viewValue.LabelFunc = () => SoftpanelResources.Methods.SimulationDataType();
                    viewValue.Units = Units.NoUnits;
                    AddValue(viewValue); 
                }
            }
        }
    }
}
