/*
 * Builds the soft-panel action keys of the frequency scan "Mkr ->" menu: marker to signal list,
 * measure-at-marker result to list, meters to marker and marker to meters. The constructor fetches
 * the signal-count, selected-marker and marker-to-state factory objects from the data dictionary
 * once. Each Register method adds one per-marker creator to ParamValueCreators, so a key appears
 * only if its Register method is called. When pressed, each created ActionValue reads the
 * selected-marker parameter at that moment and passes it to the factory. The two list keys first
 * go through a warning dialog when the signal count equals 2000.
 */
using System;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Xsa.Presentation;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Application;

namespace Xsa.Presentation.Emi.FrequencyScan
{
    public class FscMarkerToPanelFactory : MarkerToPanelFactory
    {
        private Keysight.SA.Data.IIntParameter _numberOfSignal;
        private IDialogService _iDialog;
        private Keysight.SA.Data.IIntParameter _selectMarker;
        private Agilent.SA.Measurements.FrequencyScan.MarkerToStateFactory _markerToParamFactory;

        /// <summary>
        /// The SafeGet results are cached in fields that every key action closure reads. These
        /// lookups finish before any Register call, so the Register methods may run in any order
        /// after construction.
        /// </summary>
        public FscMarkerToPanelFactory(IDataDictionary dataDictionary, IDialogService dialog) : base(dataDictionary, null)
        {
            _iDialog = dialog;
            _numberOfSignal = DataDictionary.SafeGet<Keysight.SA.Data.IIntParameter>("Signal List Number Of Signal");
            _selectMarker = DataDictionary.SafeGet<Keysight.SA.Data.IIntParameter>("SelectedMarker");
            _markerToParamFactory = DataDictionary.SafeGet<Agilent.SA.Measurements.FrequencyScan.MarkerToStateFactory>(Agilent.SA.Measurements.FrequencyScan.NameStrings.MarkerToParamFactory);
        }

        /// <summary>
        /// Called by the base factory for each marker. The view model gets a child locator named
        /// "Mkr -&gt;" under the parent's locator.
        /// </summary>
        protected override ViewModelBase InstantiateViewModel(int markerNumber, IViewModel parent, Keysight.XFramework.Common.ServiceContext serviceContext)
        {
            return new FscMarkerToViewModel(markerNumber, parent, parent.ViewLocator.CreateChild("Mkr ->"), serviceContext);
        }

        public void RegisterMarkerToListKey()
        {
            // The warning text takes Environment.NewLine as its {0} argument and is built once per
            // registration, so every key made by this creator shares the same text.
            String msg = String.Format(MessageResource.MsgDeleteSignalListWarn, Environment.NewLine);
            Func<int, IViewValue> markerValueCreator = (int markerNumber) =>
            {
                // The name arguments hold markerNumber + 1, so creator input 0 puts 1 in the key's
                // arguments.
                var widget = new ActionValue(Agilent.SA.Measurements.FrequencyScan.NameStrings.MarkerToList, new Object[] { markerNumber + 1 }) 
                {
                    LabelFunc = SoftpanelResources.Methods.MkrToList,
                    Action = () =>
                    {
                        // When the count is exactly 2000, the add is wrapped in an action and
                        // passed with the warning text to WarnDlgThenAction instead of running
                        // directly. Any other count adds at once.
                        if (_numberOfSignal.Value == 2000)
                        {
                            Action action = () =>
                            {
                                // Uses the SelectedMarker value at press time, not the
                                // markerNumber this key was created for.
                                _markerToParamFactory.AddMarkerToList(_selectMarker.Value);
                            };
                            WarnBeforeActionPopup.WarnDlgThenAction(_iDialog, msg, action);
                        }
                        else
                        {
                            _markerToParamFactory.AddMarkerToList(_selectMarker.Value);
                        }
                    }
                };
                return widget;
            };
            ParamValueCreators.Add(markerValueCreator);
        }

        public void RegisterMamToListKey(String keyOfImmediateAction)
        {
            String msg = String.Format(MessageResource.MsgDeleteSignalListWarn, Environment.NewLine);

            // Resolved once at registration. If it is null or has no callback, both branches below
            // do nothing when the key is pressed.
            var actionImm = DataDictionary.SafeGet<Keysight.SA.Data.ImmediateAction>(keyOfImmediateAction);

            Func<int, IViewValue> markerValueCreator = (int markerNumber) =>
            {
                // Passes null as the name arguments, unlike the other keys, so every marker's key
                // carries the same name data.
                var actionValue = new ActionValue(Agilent.SA.Measurements.FrequencyScan.NameStrings.MAMToList, null)
                {
                    LabelFunc = SoftpanelResources.Methods.MeasatMkrResultToList,
                    Action = () =>
                    {
                        if (_numberOfSignal.Value == 2000)
                        {
                            if (actionImm != null && actionImm.CallbackDelegate != null)
                            {
                                Action action = () =>
                                {
                                    // DynamicInvoke is called with no arguments, so the callback
                                    // must take no parameters or the call throws.
                                    actionImm.CallbackDelegate.DynamicInvoke();
                                };
                                WarnBeforeActionPopup.WarnDlgThenAction(_iDialog, msg, action);
                            }
                        }
                        else
                        {
                            if (actionImm != null && actionImm.CallbackDelegate != null)
                            {
                                actionImm.CallbackDelegate.DynamicInvoke();
                            }
                        }
                    }
                };
                return actionValue;
            };

            ParamValueCreators.Add(markerValueCreator);
        }

        public void RegisterMetersToMarkerKey()
        {
            Func<int, IViewValue> markerValueCreator = (int markerNumber) =>
            {
                // Pressing moves meters data to the marker given by SelectedMarker at that moment.
                // No signal-count check or warning applies here.
                var value = new ActionValue(Agilent.SA.Measurements.FrequencyScan.NameStrings.MetersToMarker, new Object[] { markerNumber + 1 });
                value.LabelFunc = SoftpanelResources.Methods.MoveMeterstoMarkerFreq;
                value.Action = () =>
                {
                    _markerToParamFactory.AddMetersToMarker(_selectMarker.Value);
                };

                return value;
            };
            ParamValueCreators.Add(markerValueCreator);
        }

        public void RegisterMarkerToMetersKey()
        {
            Func<int, IViewValue> markerValueCreator = (int markerNumber) =>
            {
                // Mirrors the meters-to-marker key but calls AddMarkerToMeters with the selected
                // marker.
                var value = new ActionValue(Agilent.SA.Measurements.FrequencyScan.NameStrings.MarkerToMeters, new Object[] { markerNumber + 1 });
                value.LabelFunc = SoftpanelResources.Methods.MoveMarkertoMetersFreq;
                value.Action = () =>
                {
                    _markerToParamFactory.AddMarkerToMeters(_selectMarker.Value);
                };

                return value;
            };
            ParamValueCreators.Add(markerValueCreator);
        }

       
    }
}
