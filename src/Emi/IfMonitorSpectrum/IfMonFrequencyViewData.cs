/*
 * Extends the IF monitor spectrum frequency panel with several extra actions: measure at the
 * center frequency, send meter or measure-at-center-frequency results to the signal list, and
 * restore the previous span. AddParameters adds these entries after the base parameters. It adds
 * nothing when the values info has no key map entries, and some entries depend on a given key
 * being present. Both "to list" handlers work the same way. When the signal count parameter reads
 * 2000, they show a Yes/No warning; on Yes they clear the list and add the entry inside one
 * undo/redo transaction. Otherwise they add the entry directly. The adding step invokes the
 * callback of an immediate action looked up in the data dictionary.
 */
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.IFMonitorSpectrum;
using System.Windows;
namespace Xsa.Presentation.Emi.IfMonitorSpectrum
{
    internal class IfMonFrequencyViewData : FrequencyViewData
    {
        // Monitor Spectrum Measurement
        private MonitorSpectrumMeasurement _ifmonMeas;

        public IfMonFrequencyViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // A cast with 'as' gives null for any other measurement type; the
            // measure-at-center-frequency and list-clearing paths reach the state factory and
            // signal list handler through this field.
            _ifmonMeas = Measurement as  MonitorSpectrumMeasurement;
        }

        protected override void AddParameters()
        {
            // case when initialization is not proper.
            base.AddParameters();
            var keyMap = ValuesInfo.KeyMap;
            // With a null or empty key map, only the base parameters exist and none of the actions
            // below are registered.
            if (keyMap == null || keyMap.Count == 0)
            {
                return;
            }

            var av = new ActionValue("MeasAtCf", null, SoftpanelResources.Methods.MeasureAtCf,
                                            OnMeasureAtCf);
            AddValue(av); 
            // The window switch is created with the plain label type, then given the switcher type
            // as its initial label type.
            var itemPair = new BooleanParamValue(Data, "MAMWindow", BoolLabelType.Without);
            itemPair.LabelFunc = SoftpanelResources.Methods.MeasureAtCfWindowTitle;
            itemPair.InitLabelType = BoolLabelType.WithSwitcher;
            AddValue(itemPair);

            av = new ActionValue("MeasAtCfToList", null, SoftpanelResources.Methods.MeasAtCfResultToList, OnMeasureAtCfToList);
            AddValue(av);

            // add a pair of action/boolParaValue.
            if (keyMap.ContainsKey("MetersToSignal"))
            {
                // The meters-to-signal action is bound directly through ValuesInfo, with no
                // full-list check in between.
                AddImmediateActionValue("MetersToSignal", 
                                        SoftpanelResources.Methods.CFToSignal, SoftpanelResources.Methods.ReplaceInBracket,
                                        ValuesInfo);
            }
            if (keyMap.ContainsKey("MetersToList"))
            {
                // Unlike meters-to-signal, this action goes through OnMetersToList, so the
                // full-list warning runs before the underlying action.
                var mta = new ActionValue("MetersToList", null, SoftpanelResources.Methods.CFToList,
                                OnMetersToList);
                mta.LabelNoteFunc = SoftpanelResources.Methods.AppendInBracket;
                AddValue(mta);
            }
            if (keyMap.ContainsKey("LastSpan"))
            {
                av = new ActionValue("LastSpan", null, SoftpanelResources.Methods.LastSpan, OnLastSpanClick);
                AddValue(av);
            }
        }

        private void OnMetersToList()
        {
            var numSigParam =
                Data.SafeGet<IIntParameter>("Signal List Number Of Signal");
            // Only a count of exactly 2000 raises the warning; any other count adds the signal
            // straight away.
            if (numSigParam.Value == 2000)
            {
                var winWarn = new XMessageBox
                {
                    Message = String.Format(Agilent.SA.Application.MessageResource.MsgDeleteSignalListWarn,
                                                      System.Environment.NewLine),
                    Buttons = DialogButtons.YesNo,
                    Placement = Placement.Top,
                    Icon = MessageBoxIcon.Warning,
                    TakeFocus = true
                };
                // The dialog result is read only when the box closes, so every change happens in
                // this callback rather than after Show.
                winWarn.CloseAction =
                    () =>
                    {
                        if (winWarn.Result != DialogButtons.Yes)
                        {
                            // user select 'No'
                            return;
                        }

                        //User select 'Yes', delete all signals and add cf to signal list.
                        var undoRedoService =
                            Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<IUndoRedoManager>();

                        // Without an undo/redo manager, even a Yes answer leaves the list
                        // untouched.
                        if (undoRedoService == null)
                        {
                            return;
                        }
                        // Clearing and adding run inside one transaction labelled with the
                        // CF-to-list text, so they are recorded as a single change.
                        undoRedoService.TransactChange(
                         SoftpanelResources.Methods.CFToList,
                         () =>
                         {
                             _ifmonMeas.SignalListDataHandler.DeleteAll(true);
                             AddSignalToList();
                         }
                        );
                    };
                ServiceContext.Get<IDialogService>().Show(winWarn);
            }
            else
            {
                AddSignalToList();
            }
        }

        private void AddSignalToList()
        {
            var keyMap = ValuesInfo.KeyMap;
            // The key map turns the logical name into the data dictionary name. If the action or
            // its callback is missing, nothing happens.
            var mtAction = Data.SafeGet<ImmediateAction>(keyMap["MetersToList"]);
            if (mtAction != null && mtAction.CallbackDelegate != null)
            {
                // The callback is invoked dynamically with an empty argument array, so it must
                // take no parameters.
                mtAction.CallbackDelegate.DynamicInvoke(new object[0]);
            }
        }
        private void OnLastSpanClick()
        {
            var span = Data.SafeGet<IFrequencyParameter>("Span");
            if (span != null)
            {
                // The span goes back to the value the parameter held before its last change.
                span.Value = span.PreviousValue;
            }
        }
        private void OnMeasureAtCf()
        {
            var active = Data.SafeGet<IBooleanParameter>("MAMActive");
            // Measure-at-center-frequency is marked active before the factory's action runs.
            active.Value = true;
            var macAction = _ifmonMeas.MeasAtCfStateFactory.MeasureAtCf;
            macAction.CallbackDelegate.DynamicInvoke(new object[0]);
        }

        private void OnMeasureAtCfToList()
        {
            var numSigParam =
                Data.SafeGet<IIntParameter>("Signal List Number Of Signal");
            var measReady =
                Data.SafeGet<IBooleanParameter>(NameStrings.MeasAtCfReady);
            // The result can go to the list only once it is ready; otherwise an execution error is
            // posted and the list is not touched.
            if (measReady.Value)
            {
                if (numSigParam.Value == 2000)
                {
                    var winWarn = new XMessageBox
                                      {
                                          Message = String.Format(Agilent.SA.Application.MessageResource.MsgDeleteSignalListWarn,System.Environment.NewLine),
                                          Buttons = DialogButtons.YesNo,
                                          Placement = Placement.Top,
                                          Icon = MessageBoxIcon.Warning,
                                          TakeFocus = true
                                      };
                    winWarn.CloseAction =
                        () =>
                            {
                                if (winWarn.Result != DialogButtons.Yes)
                                {
                                    // user select 'No'
                                    return;
                                }

                                //User select 'Yes', delete all signals and add meas at cf result to signal list.
                                var undoRedoService =
                                    Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<IUndoRedoManager>();

                                if (undoRedoService == null)
                                {
                                    return;
                                }
                                undoRedoService.TransactChange(
                                 SoftpanelResources.Methods.MeasAtCfResultToList,
                                 () =>
                                     {
                                         _ifmonMeas.SignalListDataHandler.DeleteAll(true);
                                         AddMeasAtCfSignalToList();
                                     }
                                );
                            };
                    ServiceContext.Get<IDialogService>().Show(winWarn);
                }
                else
                {
                    AddMeasAtCfSignalToList();
                }
            }
            else
            {
                var msgSrvice = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<IMessageService>();
                var rm = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<ISAResourceManagerFactory>();
                var erm = rm.GetResourceManager("EMIReceiver");
                // The error text comes from the EMIReceiver resource manager, under the not-ready
                // message key.
                msgSrvice.PostErrorMsg(Keysight.Ccl.Api.ScpiStatusNumber.ExecutionError, erm.GetMessage("EMIReceiver.MeasAtCfNotReady"));
            }
        }

        private void AddMeasAtCfSignalToList()
        {
            var meaAtCfToList = Data.SafeGet<ImmediateAction>(NameStrings.MeasAtCfToList);
            if (meaAtCfToList != null && meaAtCfToList.CallbackDelegate != null)
            {
                meaAtCfToList.CallbackDelegate.DynamicInvoke(new object[0]);
            }
        }
    }
}
