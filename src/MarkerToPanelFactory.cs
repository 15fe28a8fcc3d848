/*
 * Builds the "Mkr ->" marker action panel. Each Register method appends a creator that, given a
 * marker number, makes an ActionValue whose argument is markerNumber + 1 and whose ImmediateAction
 * is looked up by the caller's key. Visibility follows one of several rules. Most actions are
 * hidden while the optional isTimeMarker parameter is true. The zoom and zone centre actions
 * follow a caller-named boolean key. The display-trace actions follow the fixed
 * "SpectrogramResultState" parameter, and despread follows a caller-supplied function. Marker to
 * reference level has no visibility rule. isTimeMarker is resolved once, in the constructor.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using LocatorTokens = MeasCore.LocatorTokens;

namespace Xsa.Presentation
{
    public class MarkerToPanelFactory : MarkerPanelFactoryBase
    {
        /// <summary>
        /// Stays null when no ValuesInfo is given or its KeyMap lacks "MkrtoFreqKeyVisibleBool".
        /// IsVisible treats null as visible.
        /// </summary>
        IBooleanParameter isTimeMarker;

        public MarkerToPanelFactory(IDataDictionary dataDictionary, ValuesInfo info = null)
            : base(dataDictionary)
        {
            // ContainsKey is checked before indexing KeyMap, so a missing entry leaves
            // isTimeMarker null instead of failing the lookup.
            if (info != null && info.KeyMap.ContainsKey("MkrtoFreqKeyVisibleBool"))
                isTimeMarker = DataDictionary.SafeGet<IBooleanParameter>(info.KeyMap["MkrtoFreqKeyVisibleBool"]);
        }

        protected override ViewModelBase InstantiateViewModel(int markerNumber, IViewModel parent, ServiceContext serviceContext)
        {
            // The view model receives a child of the parent's ViewLocator named "Mkr ->", plus the
            // same marker number and service context.
            return new MarkerToViewModel(markerNumber, parent, parent.ViewLocator.CreateChild("Mkr ->"), serviceContext);
        }

        /// <summary>
        /// Returns false only when the parameter exists and is true. A null or false parameter
        /// returns true, which shows the action.
        /// </summary>
        private bool IsVisible()
        {
            if (isTimeMarker == null || !isTimeMarker.Value) // isTimeMarker does not exist or !=1.
                return true;
            return false;
        }

        public void RegisterMarkerToCfKey(string keyOfImmediateAction)
        {
            // The argument is one more than the creator's input, so marker number 0 gives argument
            // 1. IsVisible sets the starting state, and the Modifier recomputes it with the same
            // rule. isTimeMarker is passed to ValueModifier and may be null when the constructor
            // did not find the key.
            var viewValue = new Func<int, IViewValue>(markerNumber => new ActionValue("MarkerToCF", new object[] { markerNumber + 1 })
            {
                ImmediateAction = DataDictionary.SafeGet<ImmediateAction>(keyOfImmediateAction),
                LabelFunc = SoftpanelResources.Methods.MarkerToCF,
                IsVisible = IsVisible(),
                Modifier = new ValueModifier<ActionValue>(j => j.IsVisible = IsVisible(), isTimeMarker)
            });
            ParamValueCreators.Add(viewValue);
        }

        public void RegisterMarkerToCfStepKey(string keyOfImmediateAction)
        {
            var viewValue = new Func<int, IViewValue>(markerNumber => new ActionValue("MarkerToCfStep", new object[] { markerNumber + 1 })
            {
                ImmediateAction = DataDictionary.SafeGet<ImmediateAction>(keyOfImmediateAction),
                LabelFunc = SoftpanelResources.Methods.MarkerToCFStep,
                IsVisible = IsVisible(),
                Modifier = new ValueModifier<ActionValue>(j => j.IsVisible = IsVisible(), isTimeMarker)
            });
            ParamValueCreators.Add(viewValue);
        }

        public void RegisterMarkerToStartFrequencyKey(string keyOfImmediateAction)
        {
            var viewValue = new Func<int, IViewValue>(markerNumber => new ActionValue("MarkerToStartFreq", new object[] { markerNumber + 1 })
            {
                ImmediateAction = DataDictionary.SafeGet<ImmediateAction>(keyOfImmediateAction),
                LabelFunc = SoftpanelResources.Methods.MarkerToStart,
                IsVisible = IsVisible(),
                Modifier = new ValueModifier<ActionValue>(j => j.IsVisible = IsVisible(), isTimeMarker)
            });
            ParamValueCreators.Add(viewValue);
        }

        public void RegisterMarkerToStopFrequencyKey(string keyOfImmediateAction)
        {
            var viewValue = new Func<int, IViewValue>(markerNumber => new ActionValue("MarkerToStopFreq", new object[] { markerNumber + 1 })
            {
                ImmediateAction = DataDictionary.SafeGet<ImmediateAction>(keyOfImmediateAction),
                LabelFunc = SoftpanelResources.Methods.MarkerToStop,
                IsVisible = IsVisible(),
                Modifier = new ValueModifier<ActionValue>(j => j.IsVisible = IsVisible(), isTimeMarker)
            });
            ParamValueCreators.Add(viewValue);
        }

        public void RegisterMarkerToRefLevelKey(string keyOfImmediateAction)
        {
            // Unlike the other frequency actions, this one sets neither IsVisible nor a Modifier,
            // so it does not follow isTimeMarker.
            var viewValue = new Func<int, IViewValue>(markerNumber => new ActionValue("MarkerToRefLevel", new object[] { markerNumber + 1 })
            {
                ImmediateAction = DataDictionary.SafeGet<ImmediateAction>(keyOfImmediateAction),
                LabelFunc = SoftpanelResources.Methods.MarkerToRefLvl
            });
            ParamValueCreators.Add(viewValue);
        }

        public void RegisterMarkerDeltaToCfKey(string keyOfImmediateAction)
        {
            var viewValue = new Func<int, IViewValue>(markerNumber => new ActionValue("MarkerDeltaToCF", new object[] { markerNumber + 1 })
            {
                ImmediateAction = DataDictionary.SafeGet<ImmediateAction>(keyOfImmediateAction),
                LabelFunc = SoftpanelResources.Methods.MarkerDeltaToCF,
                IsVisible = IsVisible(),
                Modifier = new ValueModifier<ActionValue>(j => j.IsVisible = IsVisible(), isTimeMarker)
            });
            ParamValueCreators.Add(viewValue);
        }

        public void RegisterMarkerDeltaToSpanKey(string keyOfImmediateAction, bool visibleToggle = false)
        {
            // Uses the same isTimeMarker visibility rule and initial state as the other frequency
            // actions.
            var viewValue = new Func<int, IViewValue>(
                markerNumber => new ActionValue("MarkerDeltaToSpan", new object[] { markerNumber + 1 })
                {
                    ImmediateAction = DataDictionary.SafeGet<ImmediateAction>(keyOfImmediateAction),
                    LabelFunc = SoftpanelResources.Methods.MarkerDeltaToSpan,
                    IsVisible = IsVisible(),
                    Modifier = new ValueModifier<ActionValue>(j => j.IsVisible = IsVisible(), isTimeMarker)
                });
            ParamValueCreators.Add(viewValue);
        }

        public void RegisterMarkerToZoomCenter(string keyOfImmediateAction, string visibilityControlDataKey)
        {
            // Visibility comes from the caller's visibilityControlDataKey rather than
            // isTimeMarker. The value is read with SafeGetValue<bool>, and the boolean parameter
            // under that same key is passed to ValueModifier. No initial IsVisible is set here.
            var viewValue = new Func<int, IViewValue>(markerNumber => new ActionValue("MarkerToZoomCenter", new object[] { markerNumber + 1 })
            {
                ImmediateAction = DataDictionary.SafeGet<ImmediateAction>(keyOfImmediateAction),
                LabelFunc = SoftpanelResources.Methods.MarkerToZoomCenter2,
                Modifier =
                    new ValueModifier<ActionValue>(j => j.IsVisible = DataDictionary.SafeGetValue<bool>(visibilityControlDataKey),
                        DataDictionary.SafeGet<IBooleanParameter>(visibilityControlDataKey))
            });
            ParamValueCreators.Add(viewValue);
        }

        public void RegisterMarkerToZoneCenter(string keyOfImmediateAction, string visibilityControlDataKey)
        {
            // Same visibility pattern as the zoom centre action, keyed by the caller's
            // visibilityControlDataKey.
            var viewValue = new Func<int, IViewValue>(markerNumber => new ActionValue("MarkerToZoneCenter", new object[] { markerNumber + 1 })
            {
                ImmediateAction = DataDictionary.SafeGet<ImmediateAction>(keyOfImmediateAction),
                LabelFunc = SoftpanelResources.Methods.MarkerToZoneCenter2,
                Modifier =
                    new ValueModifier<ActionValue>(j => j.IsVisible = DataDictionary.SafeGetValue<bool>(visibilityControlDataKey),
                        DataDictionary.SafeGet<IBooleanParameter>(visibilityControlDataKey))
            });
            ParamValueCreators.Add(viewValue);
        }

        /// <summary>
        /// The fixed "SpectrogramResultState" key is looked up on every call, so each check reads
        /// the parameter's current Value.
        /// </summary>
        private bool IsSpectrogramOn()
        {
            var spectOn = DataDictionary.SafeGet<IBooleanParameter>("SpectrogramResultState");
            return spectOn.Value;
        }

        public void RegisterDisplayTraceToMarker(string keyOfImmediateAction)
        {
            // Shown only while the spectrogram state is true. Unlike the isTimeMarker actions, no
            // parameter is passed to ValueModifier here.
            var viewValue = new Func<int, IViewValue>(markerNumber => new ActionValue("MoveDisplayTraceToMarkerAction", new object[] { markerNumber + 1 })
            {
                ImmediateAction = DataDictionary.SafeGet<ImmediateAction>(keyOfImmediateAction),
                LabelFunc = SoftpanelResources.Methods.MoveDisplayTraceToMarker,
                IsVisible = IsSpectrogramOn(),
                Modifier = new ValueModifier<ActionValue>(j => j.IsVisible = IsSpectrogramOn())
            });
            ParamValueCreators.Add(viewValue);
        }

        public void RegisterMarkerToDisplayTrace(string keyOfImmediateAction)
        {
            // Mirrors the display-trace-to-marker action, with the same spectrogram-based
            // visibility for the reverse move.
            var viewValue = new Func<int, IViewValue>(markerNumber => new ActionValue("MoveMarkerToDisplayTraceAction", new object[] { markerNumber + 1 })
            {
                ImmediateAction = DataDictionary.SafeGet<ImmediateAction>(keyOfImmediateAction),
                LabelFunc = SoftpanelResources.Methods.MoveMarkerToDisplayTrace,
                IsVisible = IsSpectrogramOn(),
                Modifier = new ValueModifier<ActionValue>(j => j.IsVisible = IsSpectrogramOn())
            });
            ParamValueCreators.Add(viewValue);
        }

        public void RegisterMarkerToDespread(string keyOfImmediateAction, Func<bool> isVisibleFunc)
        {
            // The caller's isVisibleFunc sets the initial visibility when the creator runs and is
            // called again by the Modifier. No parameter is passed to ValueModifier.
            var viewValue = new Func<int, IViewValue>(markerNumber => new ActionValue("MarkerToDespreadAction", new object[] { markerNumber + 1 })
            {
                ImmediateAction = DataDictionary.SafeGet<ImmediateAction>(keyOfImmediateAction),
                LabelFunc = SoftpanelResources.Methods.MarkerDespread,
                IsVisible = isVisibleFunc(),
                Modifier = new ValueModifier<ActionValue>(j => j.IsVisible = isVisibleFunc())
            });
            ParamValueCreators.Add(viewValue);
        }
    }

}
