using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using SD147 = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods;
using Agilent.SA.Application.ResourceCatalog.files.Common;
using Agilent.SA.GPSA;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    /// <summary>
    /// Builds the per-marker values for the marker peak search panel. Each Register call appends
    /// one creator to ParamValueCreators; a creator gets a zero-based marker index and builds that
    /// marker's value.
    /// </summary>
    public class MarkerPeakSearchPanelFactory : MarkerPanelFactoryBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MarkerPeakSearchPanelFactory"/> class.
        /// </summary>
        /// <param name="dataDictionary">The data dictionary.</param>
        public MarkerPeakSearchPanelFactory(IDataDictionary dataDictionary)
            : base(dataDictionary)
        {

        }
        /// <summary>
        /// Overridden to return an instance of the peak search view model
        /// </summary>
        /// <param name="markerNumber"></param>
        /// <param name="parent"></param>
        /// <param name="serviceContext"></param>
        /// <returns></returns>
        protected override ViewModelBase InstantiateViewModel(int markerNumber, IViewModel parent, ServiceContext serviceContext)
        {
            // The "PeakSearch" child locator gives this panel its own view path under the
            // parent's.
            return new MarkerPeakSearchViewModel(markerNumber, parent, parent.ViewLocator.CreateChild("PeakSearch"), serviceContext);
        }

        /// <summary>
        /// registers a peak search button that will select a peak
        /// </summary>
        /// <param name="keyOfImmediateAction">The key of immediate action.</param>
        public void RegisterPeakSearchKey(string keyOfImmediateAction)
        {
            // The index is zero-based, but the value and the immediate action both get the
            // one-based marker number, e.g. index 0 gives marker 1.
            Func<int, IViewValue> p = delegate(int markerNumber)
            {
                var av = new ActionValue("PeakSearch", new[] { markerNumber + 1 });
                av.Action = GetMarkerAction(keyOfImmediateAction,
                    SD147.PeakSearch, markerNumber+1);

                av.LabelFunc = SD147.PeakSearch;
                return av;
            };
            this.ParamValueCreators.Add(p);
        }

        /// <summary>
        /// Creates the action that invokes the immediate action for the given marker,
        /// recorded as an undoable change when an undo manager is available.
        /// </summary>
        /// <param name="immediateActionKey">The key of the immediate action.</param>
        /// <param name="labelFunc">The label of the change.</param>
        /// <param name="markerNum">The marker number passed to the immediate action.</param>
        /// <returns></returns>
        protected Action GetMarkerAction(string immediateActionKey, Func<string> labelFunc, int markerNum)
        {
            // The undo manager and the immediate action are looked up on each press, not when the
            // value is built, so a callback registered after this key is still found.
            return delegate
            {
                var undoRedoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                var immediateAction = DataDictionary.SafeGet<ImmediateAction>(immediateActionKey);
                // If the key is missing or has no callback, the press does nothing and nothing is
                // recorded for undo.
                if (immediateAction != null && immediateAction.CallbackDelegate != null)
                {
                    Action invokeAction = delegate
                    {
                        // The callback gets exactly one argument, the one-based marker number
                        // boxed as an int, so its single parameter must accept that.
                        var args = new List<object>();
                        args.Add(markerNum);
                        immediateAction.CallbackDelegate.DynamicInvoke(args.ToArray());
                    };
                    // When an undo manager exists, invokeAction goes to TransactChange both inside
                    // the undo item and as the change itself. The return keeps it from also
                    // running below.
                    if (undoRedoManager != null)
                    {
                        var container = InstrumentServiceProvider.GetService<IApplicationContainer>();
                        // Requires the application container and a current application whenever an
                        // undo manager exists; otherwise this line throws. The label is read once
                        // here for the item's text and also kept as a function.
                        var application = container.CurrentApplication as IApplication;
                        undoRedoManager.TransactChange(new ActionUndoRedoItem(application.CurrentMeasurement, labelFunc(), labelFunc, invokeAction), invokeAction);
                        return;
                    }
                    // With no undo manager the action runs directly and cannot be undone.
                    invokeAction();
                }
            };
        }

        /// <summary>
        /// registers a peak search all traces button
        /// </summary>
        /// <param name="keyOfImmediateAction">The key of immediate action.</param>
        public void RegisterPeakSearchAllKey(string keyOfImmediateAction)
        {
            Func<int, IViewValue> p = delegate(int markerNumber)
            {
                // This key binds the immediate action itself instead of going through
                // GetMarkerAction, so it is not recorded for undo. GetPeakSearchAllParameter looks
                // values up by the name "PeakSearchAllAction".
                var av = new ActionValue("PeakSearchAllAction", new[] { markerNumber + 1 });
                av.ImmediateAction = DataDictionary.SafeGet<ImmediateAction>(keyOfImmediateAction);

                av.LabelFunc = SD147.PeakSearchAllTraces2;
                return av;
            };
            this.ParamValueCreators.Add(p);
        }

        /// <summary>
        /// Returns the peak search all parameter for the current marker
        /// </summary>
        /// <param name="markerNumber"></param>
        /// <returns></returns>
        public ActionValue GetPeakSearchAllParameter(int markerNumber)
        {
            // markerNumber indexes ViewParameterList as given. First throws if
            // RegisterPeakSearchAllKey was never called, and the cast throws if the value is not
            // an ActionValue.
            return (ActionValue)ViewParameterList[markerNumber].First(vp => vp.Name == "PeakSearchAllAction");
        }

        /// <summary>
        /// registers a next spur button
        /// </summary>
        public void RegisterNextSpurKey(string keyOfImmediateActionNextSpur)
        {
            Func<int, IViewValue> p = delegate(int markerNumber)
            {
                // Uses the value name "NextPeak", the same as RegisterNextPeakKey; only the action
                // and the label differ.
                var av = new ActionValue("NextPeak", new[] { markerNumber + 1 });
                av.Action = GetMarkerAction(keyOfImmediateActionNextSpur,
                    SD147.NextSpur, markerNumber + 1);

                av.LabelFunc = SD147.NextSpur;
                return av;
            };
            this.ParamValueCreators.Add(p);
        }
        /// <summary>
        /// registers the next peak button
        /// </summary>
        /// <param name="keyOfImmediateAction">The key of immediate action.</param>
        public void RegisterNextPeakKey(string keyOfImmediateAction)
        {
            Func<int, IViewValue> p = delegate(int markerNumber)
            {
                var av = new ActionValue("NextPeak", new[] { markerNumber + 1 });
                av.Action = GetMarkerAction(keyOfImmediateAction,
                    SD147.NextPeak, markerNumber + 1);

                av.LabelFunc = SD147.NextPeak;
                return av;
            };
            this.ParamValueCreators.Add(p);
        }


        /// <summary>
        /// registers a xml command to search for the next peak right 
        /// </summary>
        /// <param name="keyOfImmediateAction">The key of immediate action.</param>
        public void RegisterNextPeakRightKey(string keyOfImmediateAction)
        {
            Func<int, IViewValue> p = delegate(int markerNumber)
            {
                var av = new ActionValue("NextPeakRight", new[] { markerNumber + 1 });
                av.Action = GetMarkerAction(keyOfImmediateAction,
                    SD147.NextPeakRight, markerNumber + 1);
                av.LabelFunc = SD147.NextPeakRight;
                return av;
            };
            this.ParamValueCreators.Add(p);
        }
        /// <summary>
        /// registers a xml command to search for the next spur right 
        /// </summary>
        /// <param name="keyOfImmediateAction">The key of immediate action.</param>
        public void RegisterNextSpurRightKey(string keyOfImmediateAction)
        {
            Func<int, IViewValue> p = delegate(int markerNumber)
            {
                // Uses the value name "NextPeakRight", the same as RegisterNextPeakRightKey.
                var av = new ActionValue("NextPeakRight", new[] { markerNumber + 1 });
                av.Action = GetMarkerAction(keyOfImmediateAction,
                    SD147.NextSpurRight, markerNumber + 1);

                av.LabelFunc = SD147.NextSpurRight;
                return av;
            };
            this.ParamValueCreators.Add(p);
        }

        /// <summary>
        /// registers a xml command to search for the next peak left 
        /// </summary>
        /// <param name="keyOfImmediateAction">The key of immediate action.</param>
        public void RegisterNextPeakLeftKey(string keyOfImmediateAction)
        {
            Func<int, IViewValue> p = delegate(int markerNumber)
            {
                var av = new ActionValue("NextPeakLeft", new[] { markerNumber + 1 });
                av.Action = GetMarkerAction(keyOfImmediateAction,
                    SD147.NextPeakLeft, markerNumber + 1);

                av.LabelFunc = SD147.NextPeakLeft;
                return av;
            };
            this.ParamValueCreators.Add(p);
        }
        /// <summary>
        /// registers a xml command to search for the next spur left 
        /// </summary>
        /// <param name="keyOfImmediateAction">The key of immediate action.</param>
        public void RegisterNextSpurLeftKey(string keyOfImmediateAction)
        {
            Func<int, IViewValue> p = delegate(int markerNumber)
            {
                // Uses the value name "NextPeakLeft", the same as RegisterNextPeakLeftKey.
                var av = new ActionValue("NextPeakLeft", new[] { markerNumber + 1 });
                av.Action = GetMarkerAction(keyOfImmediateAction,
                    SD147.NextSpurLeft, markerNumber + 1);


                av.LabelFunc = SD147.NextSpurLeft;
                return av;
            };
            this.ParamValueCreators.Add(p);
        }
        /// <summary>
        /// Registers the immediate action key of marker command.
        /// </summary>
        /// <param name="keyOfImmediateAction">The key of immediate action.</param>
        public void RegisterMinimumPeakKey(string keyOfImmediateAction)
        {
            Func<int, IViewValue> p = delegate(int markerNumber)
            {
                var av = new ActionValue("MinimumPeak", new[] { markerNumber + 1 });
                av.Action = GetMarkerAction(keyOfImmediateAction,
                    SD147.MinimumPeak, markerNumber + 1);

                av.LabelFunc = SD147.MinimumPeak;
                return av;
            };
            this.ParamValueCreators.Add(p);
        }
        /// <summary>
        /// registers a peak to peak search button
        /// </summary>
        /// <param name="keyOfImmediateAction">The key of immediate action.</param>
        public void RegisterPeakToPeakSearchKey(string keyOfImmediateAction)
        {
            Func<int, IViewValue> p = delegate(int markerNumber)
            {
                var av = new ActionValue("PeakToPeakSearch", new[] { markerNumber + 1 });
                av.Action = GetMarkerAction(keyOfImmediateAction,
                    SD147.PeakToPeakSearch, markerNumber + 1);

                av.LabelFunc = SD147.PeakToPeakSearch;

                return av;
            };
            this.ParamValueCreators.Add(p);
        }

        /// <summary>
        /// registers the delta marker Reset Delta key
        /// </summary>
        /// <param name="keyOfImmediateAction">The key of immediate action.</param>
        public void RegisterDeltaMarkerResetDeltaKey(string keyOfImmediateAction)
        {
            Func<int, IViewValue> p = delegate(int markerNumber)
            {
                // Has no marker number array and binds the immediate action directly, so every
                // marker gets the same action and it is not recorded for undo.
                var av = new ActionValue("DeltaMarkerResetDelta", null);
                av.ImmediateAction = DataDictionary.SafeGet<ImmediateAction>(keyOfImmediateAction);

                av.LabelFunc = SD147.MarkerDelta;
                return av;
            };
            this.ParamValueCreators.Add(p);
        }

        /// <summary>
        /// registers the Marker->CF key
        /// </summary>
        /// <param name="keyOfImmediateAction">The key of immediate action.</param>
        public void RegisterMarkerToCfKey(string keyOfImmediateAction)
        {
            Func<int, IViewValue> p = delegate(int markerNumber)
            {
                var av = new ActionValue("MarkerToCF", new[] { markerNumber + 1 });
                av.Action = GetMarkerAction(keyOfImmediateAction,
                    SD147.MarkerToCF, markerNumber + 1);
                av.LabelFunc = SD147.MarkerToCF;

                return av;
            };
            this.ParamValueCreators.Add(p);
        }

        /// <summary>
        /// registers the Marker-> Ref Level key
        /// </summary>
        /// <param name="keyOfImmediateAction">The key of immediate action.</param>
        public void RegisterMarkerToRefLevelKey(string keyOfImmediateAction)
        {
            Func<int, IViewValue> p = delegate(int markerNumber)
            {
                 var av = new ActionValue("MarkerToRefLevel", new[] { markerNumber + 1 });
                av.Action = GetMarkerAction(keyOfImmediateAction,
                    SD147.MarkerToRefLvl, markerNumber + 1);

                av.LabelFunc = SD147.MarkerToRefLvl;
                return av;
            };
            this.ParamValueCreators.Add(p);

        }

        /// <summary>
        /// registers the continiunus peak search key. This key will do a continuous peak search.
        /// </summary>
        /// <param name="keyOfContinuousPeakSearch">The key of continuous peak search.</param>
        /// <param name="keyOfMarkerMode">The key of the marker mode.</param>
        public void RegisterContiunuousPeakSearchKey(string keyOfContinuousPeakSearch, string keyOfMarkerMode)
        {
            // Both parameters are read once at registration and shared by every marker's value. If
            // either is null, its condition is never checked.
            var signalTrackState = DataDictionary["SignalTrackState"] as IBooleanParameter;
            var markerMode = DataDictionary[keyOfMarkerMode] as IEnumParameterArray;
            Func<int, ParamValue> p = delegate(int markerNumber)
            {
                // The boolean array is indexed with the zero-based marker number, unlike the
                // action keys, which add one.
                var value = new BooleanParamValue(DataDictionary.SafeGet<IBooleanParameterArray>(keyOfContinuousPeakSearch)[markerNumber], "ContinuousPeak")
                {
                    LabelFunc = SD147.ContinuousPeakSearch2,
                    Modifier = new ValueModifier<ParamValue>(pv =>
                    {
                        // Signal track is checked first, so its message wins over the bucket
                        // message. The marker mode check reads this marker's own element.
                        if(signalTrackState!=null && signalTrackState.Value )
                        {
                            pv.DisabledMessageFunc = ()=> ApplicationResourceHelper.GetMessage(CommonResources.MarkerBadSignalTrackSettings);
                        }
                    else if(markerMode != null && markerMode[markerNumber].Value.Equals(MarkerMode.Bucket))
                    {
                        pv.DisabledMessageFunc = ()=> ApplicationResourceHelper.GetMessage(CommonResources.MarkerSearchFunctionNotAvailable);
                        }
                    else
                    {

                        // Clearing the message when neither condition holds re-enables the key
                        // after the tracked parameters change.
                        pv.DisabledMessageFunc = null;
                    }

                }, signalTrackState, markerMode),
                    InitLabelType = BoolLabelType.On
                    
                };
                return value;
            };
            this.ParamValueCreators.Add(p);

        }


        /// <summary>
        /// registers an immediate action parameter for markers.
        /// only needed for special case immediate actions.
        /// </summary>
        /// <param name="keyOfImmediateAction">The key of immediate action.</param>
        /// <param name="UiName">The name of the value.</param>
        /// <param name="labelFunc">The label function.</param>
        public void RegisterImmediateActionKey(string keyOfImmediateAction, string UiName, Func<string> labelFunc)
        {
            // Goes through GetMarkerAction, so the press is undoable and labelFunc also supplies
            // the undo text.
            Func<int, IViewValue> p = delegate(int markerNumber)
            {
                return new ActionValue(UiName, new[] { markerNumber + 1 })
                {
                    Action = GetMarkerAction(keyOfImmediateAction,
                    labelFunc, markerNumber + 1),
                    LabelFunc =labelFunc
                };
            };
            this.ParamValueCreators.Add(p);
        }
    }
}
