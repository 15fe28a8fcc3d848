/*
 * Builds the trigger settings panel: one child panel view model per trigger source listed in the
 * view data, a list of the sources the current input port supports, and the currently selected
 * source, which is bound to the "TriggerSource" enum parameter. Construction calls Initialize,
 * which creates each source's slot and child panel, maps every TriggerSource to its slot in
 * _trigSourceToVmv, and then adds the selection values that read that map. A dependency on "Input
 * Port" and "TriggerSource" rebuilds the supported list. Enabled-state events from the enum
 * parameter's members make slots read-only with a disabled message, and Dispose detaches those
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Types;
using Keysight.SA.Data;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.Misc;
using Agilent.SA.Utils;
using XConvert = Keysight.XFramework.Common.Utilities.TypeConverter;
using Agilent.SA.Vsa;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    /// <summary>
    /// The View attribute pairs this panel with TriggerSourcePanelView; the class holds one child
    /// panel view model for each configured trigger source and tracks which one is selected.
    /// </summary>
    [View(typeof(TriggerSourcePanelView))]
    internal class TriggerSourcePanelViewModel : SettingsPanelViewModelEx
    {
        #region Panel ViewModelValues
        /// <summary>
        /// The getter returns _supportedTriggerViewModels itself, so its contents change in place
        /// whenever InputPortOrTriggerSourceChanged rebuilds the list.
        /// </summary>
        public TransformedValue<IEnumerable<ViewModelValue>> SupportedTriggerSources { get { return (TransformedValue<IEnumerable<ViewModelValue>>)Values["SupportedTriggerSources"]; } }

        /// <summary>
        /// When "Input Port" or "TriggerSource" changes, this dependency runs
        /// InputPortOrTriggerSourceChanged.
        /// </summary>
        public DependencyValue UpdateTriggerSources { get { return (DependencyValue)Values["UpdateTriggerSources"]; } }

        /// <summary>
        /// Each per-source getter casts the entry stored under its name in Values;
        /// SetupTriggerSource adds that entry only for sources the view data lists, and
        /// CreateTriggerViewModelDictionary reads every one of these getters.
        /// </summary>
        public ViewModelValue FreeRun { get { return (ViewModelValue)Values["FreeRun"]; } }
        public ViewModelValue VideoTrigger { get { return (ViewModelValue)Values["VideoTrigger"]; } }
        public ViewModelValue LineTrigger { get { return (ViewModelValue)Values["LineTrigger"]; } }
        public ViewModelValue External1Trigger { get { return (ViewModelValue)Values["External1Trigger"]; } }
        public ViewModelValue External2Trigger { get { return (ViewModelValue)Values["External2Trigger"]; } }
        public ViewModelValue External3Trigger { get { return (ViewModelValue)Values["External3Trigger"]; } }
        public ViewModelValue RfBurstTrigger { get { return (ViewModelValue)Values["RfBurstTrigger"]; } }
        public ViewModelValue PeriodicTrigger { get { return (ViewModelValue)Values["PeriodicTrigger"]; } }
        public ViewModelValue TvTrigger { get { return (ViewModelValue)Values["TvTrigger"]; } }
        public ViewModelValue AuxIqMagTrigger { get { return (ViewModelValue)Values["AuxIqMagTrigger"]; } }
        public ViewModelValue IqMagTrigger { get { return (ViewModelValue)Values["IqMagTrigger"]; } }
        public ViewModelValue IDemodulatedTrigger { get { return (ViewModelValue)Values["IDemodulatedTrigger"]; } }
        public ViewModelValue QDemodulatedTrigger { get { return (ViewModelValue)Values["QDemodulatedTrigger"]; } }
        public ViewModelValue InputITrigger { get { return (ViewModelValue)Values["InputITrigger"]; } }
        public ViewModelValue InputQTrigger { get { return (ViewModelValue)Values["InputQTrigger"]; } }
        public ViewModelValue FMTTrigger { get { return (ViewModelValue)Values["FMTTrigger"]; } }
        public ViewModelValue ProtocolFrameAligned { get { return (ViewModelValue)Values["ProtocolFrameAligned"]; } }
        public ViewModelValue ProtocolChanDetection { get { return (ViewModelValue)Values["ProtocolChanDetection"]; } }
        public ViewModelValue ProtocolEvent { get { return (ViewModelValue)Values["ProtocolEvent"]; } }
        public ViewModelValue PxiBackplaneTrigger { get { return (ViewModelValue)Values["PxiBackplaneTrigger"]; } }
        public ViewModelValue InternalTrigger { get { return (ViewModelValue)Values["InternalTrigger"]; } }

        // TransformedParamValue holds the View Model for the Trigger Type
        public TransformedParamValue<IViewModel> SelectedTriggerSource { get { return (TransformedParamValue<IViewModel>)Values["SelectedTriggerSource"]; } }

        // TransformedValue holds the ViewModelValue of the currently selected Trigger on Input Port
        public TransformedValue<ViewModelValue> CurrentTriggerSource { get { return (TransformedValue<ViewModelValue>)Values["CurrentTriggerSource"]; } }
        #endregion

        #region Data Members
        /// <summary>
        /// Holds the name of the data parameter that SelectedTriggerSource binds to and that
        /// Initialize includes by name; the base constructor path sets it to "TriggerSource".
        /// </summary>
        protected string _selectedTriggerSource;

        /// <summary>
        /// Maps each of the 21 TriggerSource members this panel knows to its slot; the keys are
        /// always all present, but a slot can be null, so lookups check the value as well as the
        /// key.
        /// </summary>
        private Dictionary<TriggerSource, ViewModelValue> _trigSourceToVmv;
        /// <summary>
        /// Holds the slots shown as selectable, in TriggerViewData.TriggerSourceOrdering order;
        /// Initialize creates it empty and only InputPortOrTriggerSourceChanged fills it.
        /// </summary>
        private List<ViewModelValue> _supportedTriggerViewModels;
        #endregion

        #region Constructor
        /// <summary>
        /// The base constructor runs first, so the base properties used in Initialize, such as
        /// Data, ViewLocator and ServiceContext, come from it.
        /// </summary>
        public TriggerSourcePanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceConetxt) :
            base(viewData, parent, viewLocator, serviceConetxt)
        {
            // A derived type skips this block, so it has to set _selectedTriggerSource and call
            // Initialize itself; otherwise none of the slots, selection values or subscriptions
            // are built.
            if (this.GetType() == typeof(TriggerSourcePanelViewModel))
            {
                // 'this' instance is of type TriggerSourcePanelViewModel
                _selectedTriggerSource = "TriggerSource";

                // Initialize needs _selectedTriggerSource to be set first, because it includes and
                // binds the parameter of that name.
                Initialize(viewData);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Does the setup in a fixed order: child panels, then the source map, then the selection
        /// values, then the supported list and dependency, and last the enabled-state handlers and
        /// their first sync. Each step relies on the ones before it.
        /// </summary>
        protected void Initialize(IViewDataEx viewData)
        {
            // Runs the base setup before this panel adds its own values and children.
            base.Initialize();

            // The name is supplied as a function, so the resource string is read each time the
            // name is requested.
            this.Name.GetFunction = () => { return SoftpanelResources.Trigger; };

            // The list must exist before SupportedTriggerSources hands it out and before the
            // change handler clears it.
            _supportedTriggerViewModels = new List<ViewModelValue>();

            // Must run before CreateTriggerViewModelDictionary, because the map reads each
            // per-source getter, and these only find the slots that this step has added.
            AddTriggerTypes(viewData);
            // Builds the map that the selection values, converters, event handlers and
            // subscriptions all read, so it has to come before them.
            CreateTriggerViewModelDictionary();
            // Brings the view-data value named by _selectedTriggerSource into this panel before
            // the selection value bound to the same parameter name is added.
            ValueUtils.IncludeValuesByName(this, viewData, new[] { _selectedTriggerSource });
            // Adds the value that turns the parameter's current TriggerSource into that source's
            // child panel view model.
            AddSelectedTriggerSource(viewData);
            // Adds the user-facing selector, whose converter receives a reference to the map built
            // above.
            AddCurrentTriggerSource(viewData);

            // Registers the supported-source list; the GetFunction returns the same list instance
            // every time, and its contents change in place.
            AddValue(new TransformedValue<IEnumerable<ViewModelValue>>("SupportedTriggerSources")
            {
                GetFunction = () => { return _supportedTriggerViewModels; }
            });

            // Listens to the "Input Port" and "TriggerSource" data items, so a change to either
            // one reruns the filtering in InputPortOrTriggerSourceChanged.
            AddValue(new DependencyValue(Data, "UpdateTriggerSources", new object[] { "Input Port", "TriggerSource" }) { ChangedAction = InputPortOrTriggerSourceChanged });

            // Handlers are attached before the grayout sync, so later changes to a member's
            // enabled state keep the slots in step.
            SubscribeToTriggerEnabledChanged();
            // Brings each slot's read-only state into line with the driver's enabled state as it
            // is now, because a subscription alone would only catch later changes.
            UpdateTriggerGrayouts();
        }

        /// <summary>
        /// Attaches TriggerSourceEnabledChanged to the member info of every key in the map,
        /// including keys whose slot is null; the handler skips those.
        /// </summary>
        private void SubscribeToTriggerEnabledChanged()
        {
            IEnumParameter parameter = Data.SafeGet<IEnumParameter>("TriggerSource");

            foreach (TriggerSource source in _trigSourceToVmv.Keys)
            {
                // Members for which GetEnumMemberInfo returns null get no handler.
                EnumMemberInfo enumInfo = parameter.GetEnumMemberInfo(source);
                if (enumInfo != null)
                {
                    enumInfo.EnabledChanged += TriggerSourceEnabledChanged;
                }
            }
        }

        /// <summary>
        /// Mirrors the subscription over the same keys with the same handler, so each handler
        /// attached in SubscribeToTriggerEnabledChanged is removed.
        /// </summary>
        private void UnsubscribeToTriggerEnabledChanged()
        {
            IEnumParameter parameter = Data.SafeGet<IEnumParameter>("TriggerSource");
            foreach (TriggerSource source in _trigSourceToVmv.Keys)
            {
                EnumMemberInfo enumInfo = parameter.GetEnumMemberInfo(source);
                if (enumInfo != null)
                {
                    enumInfo.EnabledChanged -= TriggerSourceEnabledChanged;
                }
            }
        }

        /// <summary>
        /// For each known source, forces the handler to run when the slot's read-only flag
        /// disagrees with the member's enabled state; slots that already agree are left alone.
        /// </summary>
        private void UpdateTriggerGrayouts()
        {
            IEnumParameter parameter = Data.SafeGet<IEnumParameter>("TriggerSource");
            if (parameter != null)
            {
                foreach (TriggerSource source in _trigSourceToVmv.Keys)
                {
                    EnumMemberInfo enumInfo = parameter.GetEnumMemberInfo(source);
                    // The slot should be read-only exactly when the member is disabled, so equal
                    // flags mean a mismatch. For example, Enabled true with IsReadOnly true passes
                    // this test, and the handler then sets IsReadOnly to false; Enabled true with
                    // IsReadOnly false is skipped.
                    if (enumInfo != null
                        && _trigSourceToVmv.ContainsKey(source) && _trigSourceToVmv[source] != null
                        && (_trigSourceToVmv[source].IsReadOnly == enumInfo.Enabled))
                    {
                        // ViewModel readonly state does not agree with driver info of source enabled state, so init it
                        TriggerSourceEnabledChanged(enumInfo, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Reads the configured sources from the view data's misc item "TriggerSource" and builds a
        /// slot and child panel for each one; if that item is neither of the two shapes handled
        /// here, nothing is added.
        /// </summary>
        private void AddTriggerTypes(IViewDataEx viewData)
        {
            // The interface is cast to the concrete ViewData to reach its ValuesInfo, so a
            // different IViewDataEx implementation throws here.
            ValuesInfo valuesInfo = ((ViewData)viewData).ValuesInfo;

            // In the plain list form, every element is treated as a trigger source.
            if (valuesInfo.MiscItems["TriggerSource"] is List<object>)
            {
                List<object> triggerTypes = valuesInfo.MiscItems["TriggerSource"] as List<object>;

                foreach (object item in triggerTypes)
                {
                    SetupTriggerSource(item, viewData);
                }
            }
            else if (valuesInfo.MiscItems["TriggerSource"] is Dictionary<object, LabelProvider>)
            {
                // In the dictionary form, only the keys are used here; the labels reach
                // TriggerSourceVmvConverter later, in AddCurrentTriggerSource.
                Dictionary<object, LabelProvider> triggerTypes = valuesInfo.MiscItems["TriggerSource"] as Dictionary<object, LabelProvider>;

                foreach (var kvp in triggerTypes)
                {
                    SetupTriggerSource(kvp.Key, viewData);
                }
            }
        }

        /// <summary>
        /// Every case follows the same three steps: register an empty named slot, fill its Value
        /// with the source's child panel view model, then register that child. The slot has to
        /// exist first because the Add* helpers and the getters look it up by name.
        /// </summary>
        private void SetupTriggerSource(object item, IViewDataEx viewData)
        {
            // The item is unboxed to TriggerSource, so an element of an incompatible type throws
            // InvalidCastException.
            switch ((TriggerSource)item)
            {
                case TriggerSource.FreeRun:
                    {
                        AddValue(new ViewModelValue("FreeRun"));
                        AddFreeRun(viewData);
                        AddChild(this.FreeRun.Value, true);
                        break;
                    }

                case TriggerSource.VideoTrigger:
                    {
                        AddValue(new ViewModelValue("VideoTrigger"));
                        AddVideoTrigger(viewData);
                        AddChild(this.VideoTrigger.Value, true);
                        break;
                    }

                case TriggerSource.LineTrigger:
                    {
                        AddValue(new ViewModelValue("LineTrigger"));
                        AddLineTrigger(viewData);
                        AddChild(this.LineTrigger.Value, true);
                        break;
                    }

                case TriggerSource.ExtTrig1:
                    {
                        AddValue(new ViewModelValue("External1Trigger"));
                        AddExt1Trigger(viewData);
                        AddChild(this.External1Trigger.Value, true);
                        break;
                    }

                case TriggerSource.ExtTrig2:
                    {
                        AddValue(new ViewModelValue("External2Trigger"));
                        AddExt2Trigger(viewData);
                        AddChild(this.External2Trigger.Value, true);
                        break;
                    }

                case TriggerSource.ExtTrig3:
                    {
                        AddValue(new ViewModelValue("External3Trigger"));
                        AddExt3Trigger(viewData);
                        AddChild(this.External3Trigger.Value, true);
                        break;
                    }

                case TriggerSource.RfBurst:
                    {
                        AddValue(new ViewModelValue("RfBurstTrigger"));
                        AddRfBurstTrigger(viewData);
                        AddChild(this.RfBurstTrigger.Value, true);
                        break;
                    }

                case TriggerSource.Periodic:
                    {
                        AddValue(new ViewModelValue("PeriodicTrigger"));
                        AddPeriodicTrigger(viewData);
                        AddChild(this.PeriodicTrigger.Value, true);
                        break;
                    }

                case TriggerSource.TvTrigger:
                    {
                        AddValue(new ViewModelValue("TvTrigger"));
                        AddTvTrigger(viewData);
                        AddChild(this.TvTrigger.Value, true);
                        break;
                    }

                // The member IqMag is stored under the name "AuxIqMagTrigger" and uses
                // AuxIqMagTriggerPanelViewModel.
                case TriggerSource.IqMag:
                    {
                        AddValue(new ViewModelValue("AuxIqMagTrigger"));
                        AddAuxIqMagTrigger(viewData);
                        AddChild(this.AuxIqMagTrigger.Value, true);
                        break;
                    }

                // The member HwIqMag is stored under the name "IqMagTrigger", which differs from
                // the IqMag case above.
                case TriggerSource.HwIqMag:
                    {

                        AddValue(new ViewModelValue("IqMagTrigger"));
                        AddIqMagTrigger(viewData);
                        AddChild(this.IqMagTrigger.Value, true);
                        break;
                    }

                case TriggerSource.IDemodulated:
                    {
                        AddValue(new ViewModelValue("IDemodulatedTrigger"));
                        AddIDemodulatedTrigger(viewData);
                        AddChild(this.IDemodulatedTrigger.Value, true);
                        break;
                    }

                case TriggerSource.QDemodulated:
                    {
                        AddValue(new ViewModelValue("QDemodulatedTrigger"));
                        AddQDemodulatedTrigger(viewData);
                        AddChild(this.QDemodulatedTrigger.Value, true);
                        break;
                    }

                case TriggerSource.InputI:
                    {
                        AddValue(new ViewModelValue("InputITrigger"));
                        AddInputITrigger(viewData);
                        AddChild(this.InputITrigger.Value, true);
                        break;
                    }

                case TriggerSource.InputQ:
                    {
                        AddValue(new ViewModelValue("InputQTrigger"));
                        AddInputQTrigger(viewData);
                        AddChild(this.InputQTrigger.Value, true);
                        break;
                    }

                case TriggerSource.Fmt:
                    {
                        AddValue(new ViewModelValue("FMTTrigger"));
                        AddFMTTrigger(viewData);
                        AddChild(this.FMTTrigger.Value, true);
                        break;
                    }

                case TriggerSource.ProtocolFrameAligned:
                    {
                        AddValue(new ViewModelValue("ProtocolFrameAligned"));
                        AddProtocolFrameAligned(viewData);
                        AddChild(this.ProtocolFrameAligned.Value, true);
                        break;
                    }

                case TriggerSource.ProtocolChanDetection:
                    {
                        AddValue(new ViewModelValue("ProtocolChanDetection"));
                        AddProtocolChanDetection(viewData);
                        AddChild(this.ProtocolChanDetection.Value, true);
                        break;
                    }

                case TriggerSource.ProtocolEvent:
                    {
                        AddValue(new ViewModelValue("ProtocolEvent"));
                        AddProtocolEvent(viewData);
                        AddChild(this.ProtocolEvent.Value, true);
                        break;
                    }

                case TriggerSource.PxiBackplane:
                    {
                        AddValue(new ViewModelValue("PxiBackplaneTrigger"));
                        AddPxiBackplaneTrigger(viewData);
                        AddChild(this.PxiBackplaneTrigger.Value, true);
                        break;
                    }

                case TriggerSource.Internal:
                    {
                        AddValue(new ViewModelValue("InternalTrigger"));
                        AddInternalTrigger(viewData);
                        AddChild(this.InternalTrigger.Value, true);
                        break;
                    }

                // Unhandled members get no slot, so they stay out of every list and lookup built
                // from the slots.
                default:
                    break;
            }
        }

        /// <summary>
        /// Each Generic trigger helper passes a dictionary that pairs generic setting keys with
        /// names specific to its source; the child panel receives the dictionary unchanged. Free
        /// run passes only the diagram entry.
        /// </summary>
        private void AddFreeRun(IViewDataEx viewData)
        {
            Dictionary<string, string> SettingsDiagrams = new Dictionary<string, string>();
            SettingsDiagrams.Add("TriggerSettingsDiagram", "TriggerSettingsDiagram");
            this.FreeRun.Value = new GenericTriggerPanelViewModel(viewData, SettingsDiagrams, this, ViewLocator.CreateChild("FreeRun"), ServiceContext);
        }

        /// <summary>
        /// Chooses the child type by whether the view data defines a "LevelTrigger" label function:
        /// without one, a generic panel with video-specific names is built; with one, a
        /// LevelTriggerPanelViewModel is used.
        /// </summary>
        private void AddVideoTrigger(IViewDataEx viewData)
        {
            if (!viewData.ValuesInfo.LabelFuncs.ContainsKey("LevelTrigger"))
            {
                Dictionary<string, string> SettingsDiagrams = new Dictionary<string, string>();
                SettingsDiagrams.Add("TriggerLevel", "Video Trigger Level");
                SettingsDiagrams.Add("TriggerDelay", "Video Trigger Delay");
                SettingsDiagrams.Add("TriggerDelayState", "Video Trigger Delay State");
                SettingsDiagrams.Add("TriggerSlope", "Video Trigger Slope");
                SettingsDiagrams.Add("TriggerSettingsDiagram", "TriggerSettingsDiagram");
                this.VideoTrigger.Value = new GenericTriggerPanelViewModel(viewData, SettingsDiagrams, this, ViewLocator.CreateChild("Video Trigger"), ServiceContext);
            }
            else
            {
                VideoTrigger.Value = new LevelTriggerPanelViewModel(viewData, this, ViewLocator.CreateChild("Video Trigger"), ServiceContext);
            }
        }

        /// <summary>
        /// Line trigger has no level entry but adds the two acquisition entries, as External1 and
        /// External2 do.
        /// </summary>
        private void AddLineTrigger(IViewDataEx viewData)
        {
            Dictionary<string, string> SettingsDiagrams = new Dictionary<string, string>();
            SettingsDiagrams.Add("TriggerDelay", "Line Trigger Delay");
            SettingsDiagrams.Add("TriggerDelayState", "Line Trigger Delay State");
            SettingsDiagrams.Add("TriggerSlope", "Line Trigger Slope");
            SettingsDiagrams.Add("TriggerSettingsDiagram", "TriggerSettingsDiagram");
            SettingsDiagrams.Add("AcqPerTrigger", "LineTriggerAcqPerTrigger");
            SettingsDiagrams.Add("AcqTotalTime", "LineTriggerTotalTime");
            this.LineTrigger.Value = new GenericTriggerPanelViewModel(viewData, SettingsDiagrams, this, ViewLocator.CreateChild("Line Trigger"), ServiceContext);
        }

        /// <summary>
        /// External1 and External2 carry eight entries each: level, delay, delay state, slope,
        /// zero-span delay compensation, the diagram, and two acquisition entries.
        /// </summary>
        private void AddExt1Trigger(IViewDataEx viewData)
        {
            Dictionary<string, string> SettingsDiagrams = new Dictionary<string, string>();
            SettingsDiagrams.Add("TriggerLevel", "External1 Trigger Level");
            SettingsDiagrams.Add("TriggerDelay", "External1 Trigger Delay");
            SettingsDiagrams.Add("TriggerDelayState", "External1 Trigger Delay State");
            SettingsDiagrams.Add("TriggerSlope", "External1 Trigger Slope");
            SettingsDiagrams.Add("ZeroSpanDelayComp", "External1 Trigger Zero Span Delay Comp");
            SettingsDiagrams.Add("TriggerSettingsDiagram", "TriggerSettingsDiagram");
            SettingsDiagrams.Add("AcqPerTrigger", "External1TriggerAcqPerTrigger");
            SettingsDiagrams.Add("AcqTotalTime", "External1TriggerTotalTime");

            this.External1Trigger.Value = new GenericTriggerPanelViewModel(viewData, SettingsDiagrams, this, ViewLocator.CreateChild("External1 Trigger"), ServiceContext);
        }

        private void AddExt2Trigger(IViewDataEx viewData)
        {
            Dictionary<string, string> SettingsDiagrams = new Dictionary<string, string>();
            SettingsDiagrams.Add("TriggerLevel", "External2 Trigger Level");
            SettingsDiagrams.Add("TriggerDelay", "External2 Trigger Delay");
            SettingsDiagrams.Add("TriggerDelayState", "External2 Trigger Delay State");
            SettingsDiagrams.Add("TriggerSlope", "External2 Trigger Slope");
            SettingsDiagrams.Add("ZeroSpanDelayComp", "External2 Trigger Zero Span Delay Comp");
            SettingsDiagrams.Add("TriggerSettingsDiagram", "TriggerSettingsDiagram");
            SettingsDiagrams.Add("AcqPerTrigger", "External2TriggerAcqPerTrigger");
            SettingsDiagrams.Add("AcqTotalTime", "External2TriggerTotalTime");

            this.External2Trigger.Value = new GenericTriggerPanelViewModel(viewData, SettingsDiagrams, this, ViewLocator.CreateChild("External2 Trigger"), ServiceContext);
        }

        /// <summary>
        /// External3 has the same entries as External1 except the two acquisition entries.
        /// </summary>
        private void AddExt3Trigger(IViewDataEx viewData)
        {
            Dictionary<string, string> SettingsDiagrams = new Dictionary<string, string>();
            SettingsDiagrams.Add("TriggerLevel", "External3 Trigger Level");
            SettingsDiagrams.Add("TriggerDelay", "External3 Trigger Delay");
            SettingsDiagrams.Add("TriggerDelayState", "External3 Trigger Delay State");
            SettingsDiagrams.Add("TriggerSlope", "External3 Trigger Slope");
            SettingsDiagrams.Add("ZeroSpanDelayComp", "External3 Trigger Zero Span Delay Comp");
            SettingsDiagrams.Add("TriggerSettingsDiagram", "TriggerSettingsDiagram");

            this.External3Trigger.Value = new GenericTriggerPanelViewModel(viewData, SettingsDiagrams, this, ViewLocator.CreateChild("External3 Trigger"), ServiceContext);
        }

        /// <summary>
        /// FMT, RF burst, periodic, TV and PXI backplane sources use their own panel types and
        /// build no settings dictionary here.
        /// </summary>
        private void AddFMTTrigger(IViewDataEx viewData)
        {
            this.FMTTrigger.Value = new FmtTriggerPanelViewModel(viewData, this, ViewLocator.CreateChild("FMT Trigger"), ServiceContext);
        }

        private void AddRfBurstTrigger(IViewDataEx viewData)
        {
            this.RfBurstTrigger.Value = new RfBurstTriggerPanelViewModel(viewData, this, ViewLocator.CreateChild("RF Burst Trigger"), ServiceContext, true);
        }

        private void AddPeriodicTrigger(IViewDataEx viewData)
        {
            this.PeriodicTrigger.Value = new PeriodicTriggerPanelViewModel(viewData, this, ViewLocator.CreateChild("Periodic Trigger"), ServiceContext, true);
        }

        private void AddTvTrigger(IViewDataEx viewData)
        {
            this.TvTrigger.Value = new TvTriggerPanelViewModel(viewData, this, ViewLocator.CreateChild("Tv Trigger"), ServiceContext);
        }

        private void AddIqMagTrigger(IViewDataEx viewData)
        {
            Dictionary<string, string> SettingsDiagrams = new Dictionary<string, string>();
            SettingsDiagrams.Add("TriggerLevel", "BBIQ Mag Trigger Level");
            SettingsDiagrams.Add("TriggerDelay", "BBIQ Mag Trigger Delay");
            SettingsDiagrams.Add("TriggerDelayState", "BBIQ Mag Trigger Delay State");
            SettingsDiagrams.Add("TriggerSlope", "BBIQ Mag Trigger Slope");
            SettingsDiagrams.Add("TriggerSettingsDiagram", "TriggerSettingsDiagram");

            this.IqMagTrigger.Value = new GenericTriggerPanelViewModel(viewData, SettingsDiagrams, this, ViewLocator.CreateChild("IqMag Trigger"), ServiceContext);
        }

        private void AddInputITrigger(IViewDataEx viewData)
        {
            Dictionary<string, string> SettingsDiagrams = new Dictionary<string, string>();
            SettingsDiagrams.Add("TriggerLevel", "BBIQ I Input Trigger Level");
            SettingsDiagrams.Add("TriggerDelay", "BBIQ I Input Trigger Delay");
            SettingsDiagrams.Add("TriggerDelayState", "BBIQ I Input Trigger Delay State");
            SettingsDiagrams.Add("TriggerSlope", "BBIQ I Input Trigger Slope");
            SettingsDiagrams.Add("TriggerSettingsDiagram", "TriggerSettingsDiagram");

            this.InputITrigger.Value = new GenericTriggerPanelViewModel(viewData, SettingsDiagrams, this, ViewLocator.CreateChild("InputI Trigger"), ServiceContext);
        }

        private void AddInputQTrigger(IViewDataEx viewData)
        {
            Dictionary<string, string> SettingsDiagrams = new Dictionary<string, string>();
            SettingsDiagrams.Add("TriggerLevel", "BBIQ Q Input Trigger Level");
            SettingsDiagrams.Add("TriggerDelay", "BBIQ Q Input Trigger Delay");
            SettingsDiagrams.Add("TriggerDelayState", "BBIQ Q Input Trigger Delay State");
            SettingsDiagrams.Add("TriggerSlope", "BBIQ Q Input Trigger Slope");
            SettingsDiagrams.Add("TriggerSettingsDiagram", "TriggerSettingsDiagram");

            this.InputQTrigger.Value = new GenericTriggerPanelViewModel(viewData, SettingsDiagrams, this, ViewLocator.CreateChild("InputQ Trigger"), ServiceContext);
        }

        private void AddIDemodulatedTrigger(IViewDataEx viewData)
        {
            Dictionary<string, string> SettingsDiagrams = new Dictionary<string, string>();
            SettingsDiagrams.Add("TriggerLevel", "BBIQ I Trigger Level");
            SettingsDiagrams.Add("TriggerDelay", "BBIQ I Trigger Delay");
            SettingsDiagrams.Add("TriggerDelayState", "BBIQ I Trigger Delay State");
            SettingsDiagrams.Add("TriggerSlope", "BBIQ I Trigger Slope");
            SettingsDiagrams.Add("TriggerSettingsDiagram", "TriggerSettingsDiagram");

            this.IDemodulatedTrigger.Value = new GenericTriggerPanelViewModel(viewData, SettingsDiagrams, this, ViewLocator.CreateChild("IDemodualted Trigger"), ServiceContext);
        }

        private void AddQDemodulatedTrigger(IViewDataEx viewData)
        {
            Dictionary<string, string> SettingsDiagrams = new Dictionary<string, string>();
            SettingsDiagrams.Add("TriggerLevel", "BBIQ Q Trigger Level");
            SettingsDiagrams.Add("TriggerDelay", "BBIQ Q Trigger Delay");
            SettingsDiagrams.Add("TriggerDelayState", "BBIQ Q Trigger Delay State");
            SettingsDiagrams.Add("TriggerSlope", "BBIQ Q Trigger Slope");
            SettingsDiagrams.Add("TriggerSettingsDiagram", "TriggerSettingsDiagram");

            this.QDemodulatedTrigger.Value = new GenericTriggerPanelViewModel(viewData, SettingsDiagrams, this, ViewLocator.CreateChild("QDemodualted Trigger"), ServiceContext);
        }

        /// <summary>
        /// Same five entries as the other baseband IQ sources, but this one is built as an
        /// AuxIqMagTriggerPanelViewModel.
        /// </summary>
        private void AddAuxIqMagTrigger(IViewDataEx viewData)
        {
            Dictionary<string, string> SettingsDiagrams = new Dictionary<string, string>();
            SettingsDiagrams.Add("TriggerLevel", "BBIQ Aux Mag Trigger Level");
            SettingsDiagrams.Add("TriggerDelay", "BBIQ Aux Mag Trigger Delay");
            SettingsDiagrams.Add("TriggerDelayState", "BBIQ Aux Mag Trigger Delay State");
            SettingsDiagrams.Add("TriggerSlope", "BBIQ Aux Mag Trigger Slope");
            SettingsDiagrams.Add("TriggerSettingsDiagram", "TriggerSettingsDiagram");

            this.AuxIqMagTrigger.Value = new AuxIqMagTriggerPanelViewModel(viewData, SettingsDiagrams, this, ViewLocator.CreateChild("AuxIqMag Trigger"), ServiceContext);
        }

        /// <summary>
        /// The three protocol sources pass only delay, delay state and the diagram, with no level
        /// or slope.
        /// </summary>
        private void AddProtocolFrameAligned(IViewDataEx viewData)
        {
            Dictionary<string, string> SettingsDiagrams = new Dictionary<string, string>();
            SettingsDiagrams.Add("TriggerDelay", "Protocol FrameAligned Event Delay");
            SettingsDiagrams.Add("TriggerDelayState", "Protocol FrameAligned Event Delay State");
            SettingsDiagrams.Add("TriggerSettingsDiagram", "TriggerSettingsDiagram");

            this.ProtocolFrameAligned.Value = new GenericTriggerPanelViewModel(viewData, SettingsDiagrams, this, ViewLocator.CreateChild("Protocol Frame Trigger"), ServiceContext);
        }

        private void AddProtocolChanDetection(IViewDataEx viewData)
        {
            Dictionary<string, string> SettingsDiagrams = new Dictionary<string, string>();
            SettingsDiagrams.Add("TriggerDelay", "Protocol ChanDetection Event Delay");
            SettingsDiagrams.Add("TriggerDelayState", "Protocol ChanDetection Event Delay State");
            SettingsDiagrams.Add("TriggerSettingsDiagram", "TriggerSettingsDiagram");

            this.ProtocolChanDetection.Value = new GenericTriggerPanelViewModel(viewData, SettingsDiagrams, this, ViewLocator.CreateChild("ProtocolChan Det Trigger"), ServiceContext);
        }

        private void AddProtocolEvent(IViewDataEx viewData)
        {
            Dictionary<string, string> SettingsDiagrams = new Dictionary<string, string>();
            SettingsDiagrams.Add("TriggerDelay", "Protocol Event Delay");
            SettingsDiagrams.Add("TriggerDelayState", "Protocol Event Delay State");
            SettingsDiagrams.Add("TriggerSettingsDiagram", "TriggerSettingsDiagram");

            this.ProtocolEvent.Value = new GenericTriggerPanelViewModel(viewData, SettingsDiagrams, this, ViewLocator.CreateChild("Protocol Event Trigger"), ServiceContext);
        }

        private void AddPxiBackplaneTrigger(IViewDataEx viewData)
        {
            this.PxiBackplaneTrigger.Value = new PxiBackplaneTriggerPanelViewModel(viewData, this, ViewLocator.CreateChild("Pxi Backplane Trigger"), ServiceContext);
        }

        /// <summary>
        /// Internal trigger passes the same five entry kinds as the baseband IQ sources.
        /// </summary>
        private void AddInternalTrigger(IViewDataEx viewData)
        {
            Dictionary<string, string> SettingsDiagrams = new Dictionary<string, string>();
            SettingsDiagrams.Add("TriggerLevel", "Internal Trigger Level");
            SettingsDiagrams.Add("TriggerDelay", "Internal Trigger Delay");
            SettingsDiagrams.Add("TriggerDelayState", "Internal Trigger Delay State");
            SettingsDiagrams.Add("TriggerSlope", "Internal Trigger Slope");
            SettingsDiagrams.Add("TriggerSettingsDiagram", "TriggerSettingsDiagram");

            this.InternalTrigger.Value = new GenericTriggerPanelViewModel(viewData, SettingsDiagrams, this, ViewLocator.CreateChild("Internal Trigger"), ServiceContext);
        }

        /// <summary>
        /// Adds a value that follows the data parameter named by _selectedTriggerSource and exposes
        /// the child panel of the selected source; its SetFunction is empty, so assigning to it
        /// does not change the parameter.
        /// </summary>
        protected void AddSelectedTriggerSource(IViewDataEx viewData)
        {
            AddValue(new TransformedParamValue<IViewModel>(Data, "SelectedTriggerSource", _selectedTriggerSource)
            {
                GetFunction = (param) =>
                {
                    // The parameter's value is read as a TriggerSource, so this assumes the named
                    // parameter is an enum parameter of that type.
                    TriggerSource triggerSource = (TriggerSource)param.Value;
                    if (_trigSourceToVmv.ContainsKey(triggerSource) && _trigSourceToVmv[triggerSource] != null)
                    {
                        return _trigSourceToVmv[triggerSource].Value;
                    }

                    // Returns null when the selected source has no slot, for example a source the
                    // view data did not list.
                    return null;
                },

                SetFunction = (param, value) =>
                {
                }
            });
        }

        /// <summary>
        /// Adds the value the user picks from: its getter and setter translate between the
        /// "TriggerSource" parameter and the slots, and a converter built over the same map handles
        /// display.
        /// </summary>
        protected void AddCurrentTriggerSource(IViewDataEx viewData)
        {
            var triggerSource = new TransformedValue<ViewModelValue>("CurrentTriggerSource")
            {
                LabelFunc = SoftpanelResources.Methods.SelectTriggerSource,

                GetFunction = GetTriggerSourceViewModel,

                SetFunction = SetTriggerSource
            };
            AddValue(triggerSource);

            // When the view data supplies a label for each source, those labels go to the
            // converter; otherwise it is built from the map alone.
            if (viewData.ValuesInfo.MiscItems["TriggerSource"] is Dictionary<object, LabelProvider>)
            {
                var triggerTypes = viewData.ValuesInfo.MiscItems["TriggerSource"] as Dictionary<object, LabelProvider>;
                CurrentTriggerSource.Converter = new TriggerSourceVmvConverter(_trigSourceToVmv, triggerTypes);
            }
            else
            {
                CurrentTriggerSource.Converter = new TriggerSourceVmvConverter(_trigSourceToVmv);
            }
        }

        /// <summary>
        /// Reads every per-source getter once; a source that SetupTriggerSource did not add keeps
        /// its key in the map with whatever its getter returned at that moment.
        /// </summary>
        private void CreateTriggerViewModelDictionary()
        {
            _trigSourceToVmv = new Dictionary<TriggerSource, ViewModelValue>
            {
                {TriggerSource.FreeRun, FreeRun},
                {TriggerSource.VideoTrigger, VideoTrigger},
                {TriggerSource.LineTrigger, LineTrigger},
                {TriggerSource.ExtTrig1, External1Trigger},
                {TriggerSource.ExtTrig2, External2Trigger},
                {TriggerSource.ExtTrig3, External3Trigger},
                {TriggerSource.RfBurst, RfBurstTrigger},
                {TriggerSource.Periodic, PeriodicTrigger},
                {TriggerSource.TvTrigger, TvTrigger},
                {TriggerSource.HwIqMag, IqMagTrigger},
                {TriggerSource.InputI, InputITrigger},
                {TriggerSource.InputQ, InputQTrigger},
                {TriggerSource.IDemodulated, IDemodulatedTrigger},
                {TriggerSource.QDemodulated, QDemodulatedTrigger},
                {TriggerSource.IqMag, AuxIqMagTrigger},
                {TriggerSource.Fmt, FMTTrigger},
                {TriggerSource.ProtocolFrameAligned, ProtocolFrameAligned},
                {TriggerSource.ProtocolChanDetection, ProtocolChanDetection},
                {TriggerSource.ProtocolEvent, ProtocolEvent},
                {TriggerSource.PxiBackplane, PxiBackplaneTrigger},
                {TriggerSource.Internal, InternalTrigger}
            };
        }

        /// <summary>
        /// Turns the current enum value of "TriggerSource" into its slot, or returns null when the
        /// map has no key for that member.
        /// </summary>
        private ViewModelValue GetTriggerSourceViewModel()
        {
            IEnumParameter parameter = Data.SafeGet<IEnumParameter>("TriggerSource");

            // The parameter is used without a null check, so it must exist in Data whenever this
            // getter runs.
            TriggerSource triggerSource = (TriggerSource)parameter.Value;

            if (_trigSourceToVmv.ContainsKey(triggerSource))
            {
                return _trigSourceToVmv[triggerSource];
            }

            return null;
        }

        /// <summary>
        /// Looks up the map entry whose slot has the same Name as the chosen slot, writes that key
        /// to the parameter, then notifies listeners.
        /// </summary>
        private void SetTriggerSource(ViewModelValue value)
        {
            IEnumParameter parameter = Data["TriggerSource"] as IEnumParameter;
            // If no slot matches by name, FirstOrDefault yields a default pair, so the parameter
            // is set to default(TriggerSource).
            parameter.Value = _trigSourceToVmv.FirstOrDefault(item => item.Value != null && item.Value.Name == value.Name).Key;
            // Notifies listeners directly so the selector refreshes even before the parameter
            // change comes back through the dependency.
            CurrentTriggerSource.FireChanged();
        }

        /// <summary>
        /// Rebuilds the selectable list from scratch for the current input port, ordered by
        /// TriggerViewData.TriggerSourceOrdering, and then refreshes both the list and the current
        /// selection.
        /// </summary>
        private void InputPortOrTriggerSourceChanged()
        {
            // Returns early while either value cannot be found, for example if this runs before
            // Initialize has added them.
            if (SupportedTriggerSources == null || CurrentTriggerSource == null)
            {
                return;
            }

            // The list is cleared in place rather than replaced, because SupportedTriggerSources
            // always hands out this same instance.
            _supportedTriggerViewModels.Clear();
            // The outer loop sets the order of the result and the inner loop finds the matching
            // key. For example, if the ordering lists ExtTrig1 before FreeRun and the input
            // supports both, the result is External1Trigger and then FreeRun, whatever the map
            // order. A source repeated in the ordering would be added once per repeat.
            foreach (TriggerSource triggerSource in TriggerViewData.TriggerSourceOrdering)
            {
                foreach (TriggerSource trigSource in _trigSourceToVmv.Keys)
                {
                    // A debug check that every key in the map appears in the ordering; a key that
                    // is missing would never be added to the list.
                    AssertUtil.DebugAssert("TriggerSourceOrdering doesn't contain TrigSourceType", TriggerViewData.TriggerSourceOrdering.Contains(trigSource),
                                           "Need to add Trig Source " + trigSource + " to TriggerViewData.TriggerSourceOrdering");
                    // A source is kept only if it matches, the current input port supports it, and
                    // it has a slot.
                    if ((triggerSource == trigSource) && TriggerUtils.InputSupportsTriggerSource(IoUtils.InputPortValue, trigSource)
                        && _trigSourceToVmv[trigSource] != null)
                    {
                        _supportedTriggerViewModels.Add(_trigSourceToVmv[trigSource]);
                    }
                }
            }

            // Both values are refreshed, because the supported set can change while the selected
            // source stays the same.
            SupportedTriggerSources.FireChanged();
            CurrentTriggerSource.FireChanged();
        }

        /// <summary>
        /// Handles an enabled-state change of one enum member by setting the matching slot's
        /// read-only flag and disabled message and then raising its change notification;
        /// UpdateTriggerGrayouts also calls it directly.
        /// </summary>
        private void TriggerSourceEnabledChanged(object sender, EventArgs e)
        {
            // A sender that is not an EnumMemberInfo is ignored. The map lookup that follows uses
            // the indexer, so the member's value has to be one of the map's keys, as every
            // subscribed member is.
            EnumMemberInfo info = sender as EnumMemberInfo;
            if (info == null)
            {
                return;
            }

            // update vmv for trigger source
            ViewModelValue triggerViewModel = _trigSourceToVmv[(TriggerSource)info.EnumValue];
            if (triggerViewModel != null)
            {
                // The slot is read-only exactly when the member is disabled.
                triggerViewModel.IsReadOnly = !info.Enabled;
                // The lambda captures the member info, so the message is read when it is shown,
                // not when this runs.
                triggerViewModel.DisabledMessageFunc = () => info.DisabledErrorMessage;
                // Raises the change so the view redraws the grayed-out state at once.
                triggerViewModel.FireChanged();
            }
        }

        /// <summary>
        /// Calls the base dispose first, then detaches the enabled-state handlers only on an
        /// explicit dispose, because those handlers keep this panel reachable from the parameter's
        /// member infos.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            base.Dispose(isDisposing);
            if (isDisposing)
            {
                UnsubscribeToTriggerEnabledChanged();
            }
        }
        #endregion
    }
}
