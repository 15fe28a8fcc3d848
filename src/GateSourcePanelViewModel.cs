/*
 * Builds the gate source softpanel, which holds one child trigger panel for each trigger source
 * the view data lists for the gate source. It also holds a value that maps the current gate source
 * parameter to the matching child panel. Initialize first adds the gate source value itself, then
 * walks the listed sources. For each one it creates a ViewModelValue slot, fills it with a
 * configured trigger panel and registers that panel as a child. Video, line and PXI backplane
 * sources are left out when the platform database reports them unavailable, and the typed
 * accessors read the filled slots back out of Values. As in the settings panel, a derived class
 * has to call the protected Initialize itself.
 */
using Agilent.SA.Vsa;
using Keysight.XFramework;
namespace Xsa.Presentation
{
    using System.Collections;
    using System.Collections.Generic;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Types;
    using Keysight.SA.Hooks;

    [View(typeof(GateSourcePanelView))]
    internal class GateSourcePanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// When true, the video trigger panel is offered even if the platform database reports gate
        /// video as unavailable.
        /// </summary>
        private readonly bool _isIQGate;
        /// <summary>
        /// Each accessor below casts the Values entry that AddTriggerTypes created for one source.
        /// An accessor returns a usable panel only after that source's slot has been added and
        /// filled.
        /// </summary>
        public ViewModelValue VideoTrigger
        {
            get
            {
                return (ViewModelValue)Values[Properties.VideoTrigger];
            }
        }
        public ViewModelValue LineTrigger
        {
            get
            {
                return (ViewModelValue)Values[Properties.LineTrigger];
            }
        }
        public ViewModelValue External1Trigger
        {
            get
            {
                return (ViewModelValue)Values[Properties.External1Trigger];
            }
        }
        public ViewModelValue External2Trigger
        {
            get
            {
                return (ViewModelValue)Values[Properties.External2Trigger];
            }
        }
        public ViewModelValue RfBurstTrigger
        {
            get
            {
                return (ViewModelValue)Values[Properties.RfBurstTrigger];
            }
        }
        public ViewModelValue PeriodicTrigger
        {
            get
            {
                return (ViewModelValue)Values[Properties.PeriodicTrigger];
            }
        }
        public ViewModelValue TvTrigger
        {
            get
            {
                return (ViewModelValue)Values[Properties.TvTrigger];
            }
        }
        public ViewModelValue ProtocolFrameAligned
        {
            get
            {
                return (ViewModelValue)Values[Properties.ProtocolFrameAligned];
            }
        }
        public ViewModelValue ProtocolChanDetection
        {
            get
            {
                return (ViewModelValue)Values[Properties.ProtocolChanDetection];
            }
        }
        public ViewModelValue ProtocolEvent
        {
            get
            {
                return (ViewModelValue)Values[Properties.ProtocolEvent];
            }
        }
        public ViewModelValue PxiBackplaneTrigger
        {
            get
            {
                return (ViewModelValue)Values[Properties.PxiBackplaneTrigger];
            }
        }
        public GateSourcePanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, bool isIQGate = false)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            this._isIQGate = isIQGate;
            // Initialize is skipped for derived types so they can finish their own setup before
            // building the panel.
            if (GetType() == typeof(GateSourcePanelViewModel))
            {
                Initialize(viewData);
            }
        }
        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();
            // The gate source value is added first, then the per-source panels, and last the
            // mapping from the selected source to its panel.
            this.AddParameters(viewData);
            AddTriggerTypes(viewData);
            this.AddSelectedGateSource(viewData);
            base.Name.GetFunction = () => SoftpanelResources.Methods.GateSource();
        }
        private void AddTriggerTypes(IViewDataEx viewData)
        {
            // The platform database is a Hashtable of availability flags; each flag read below is
            // cast straight to bool.
            var platformData = Data.SafeGet<Hashtable>(ParameterRepository.Names.PLATFORM_DATABASE);
            var valueInfo = ((ViewData)viewData).ValuesInfo;
            // The gate source's misc items hold the sources this panel should offer, each stored
            // as a boxed TriggerSource.
            List<object> items = (List<object>)valueInfo.MiscItems[Xsa.Names.GateSource];
            foreach (var item in items)
            {
                switch ((TriggerSource)item)
                {
                    case TriggerSource.Video:
                        // Video is added either when the platform reports it available or when
                        // this panel serves an IQ gate, whichever holds.
                        if ((bool)platformData[ParameterRepository.Names.GateSourceVideoAvail] || this._isIQGate)
                        {
                            // The slot has to be in Values before AddVideoTrigger runs, because
                            // that method assigns through the VideoTrigger accessor, which looks
                            // the slot up by name.
                            base.AddValue(new ViewModelValue(Properties.VideoTrigger));
                            AddVideoTrigger(viewData);
                            base.AddChild(this.VideoTrigger.Value);
                        }
                        break;
                    case TriggerSource.Line:
                        if ((bool)platformData[ParameterRepository.Names.LINE_TRIGGER_AVAILABLE])
                        {
                            base.AddValue(new ViewModelValue(Properties.LineTrigger));
                            AddLineTrigger(viewData);
                            base.AddChild(this.LineTrigger.Value);
                        }
                        break;
                    case TriggerSource.External1:
                        // External 1, external 2, RF burst, periodic and TV are added whenever
                        // they appear in the list, with no platform check.
                        base.AddValue(new ViewModelValue(Properties.External1Trigger));
                        AddExt1Trigger(viewData);
                        base.AddChild(this.External1Trigger.Value);
                        break;
                    case TriggerSource.External2:
                        base.AddValue(new ViewModelValue(Properties.External2Trigger));
                        AddExt2Trigger(viewData);
                        base.AddChild(this.External2Trigger.Value);
                        break;
                    case TriggerSource.RfBurst:
                        base.AddValue(new ViewModelValue(Properties.RfBurstTrigger));
                        AddRfBurstTrigger(viewData);
                        base.AddChild(this.RfBurstTrigger.Value);
                        break;
                    case TriggerSource.Periodic:
                        base.AddValue(new ViewModelValue(Properties.PeriodicTrigger));
                        AddPeriodicTrigger(viewData);
                        base.AddChild(this.PeriodicTrigger.Value);
                        break;
                    case TriggerSource.Fmt:
                        // FMT has no typed accessor; AddFmtTrigger creates both its child panel
                        // and its slot itself.
                        AddFmtTrigger(viewData);
                        break;
                    case TriggerSource.Tv:
                        base.AddValue(new ViewModelValue(Properties.TvTrigger));
                        AddTvTrigger(viewData);
                        base.AddChild(this.TvTrigger.Value);
                        break;
                    case TriggerSource.PxiBackplane:
                        if ((bool)platformData[ParameterRepository.Names.PxiBackplaneTriggerAvailable])
                        {
                            base.AddValue(new ViewModelValue(Properties.PxiBackplaneTrigger));
                            AddPxiBackplaneTrigger(viewData);
                            base.AddChild(this.PxiBackplaneTrigger.Value);
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// The resulting value is read-only in effect: it turns the GateSource parameter's current
        /// value into the child panel to display.
        /// </summary>
        private void AddSelectedGateSource(IViewDataEx viewData)
        {
            base.AddValue(new TransformedParamValue<IViewModel>(
                                base.Data,
                                Properties.SelectedGateSource,
                                ParameterRepository.Names.GateSource,
                                null)
            {
                GetFunction = param =>
                {
                    // For example, when GateSource holds TriggerSource.External1, the getter
                    // returns the External1Trigger slot's panel. A value with no case below yields
                    // null, so no panel is shown.
                    switch ((TriggerSource)param.Value)
                    {
                        case TriggerSource.Video:
                            return VideoTrigger != null ? this.VideoTrigger.Value : null;
                        case TriggerSource.Line:
                            // Line and PXI backplane can also be skipped when unavailable, in
                            // which case they have no entry in Values and map to no panel.
                            return Values.ContainsKey(Properties.LineTrigger) ? this.LineTrigger.Value : null;
                        case TriggerSource.External1:
                            return this.External1Trigger.Value;
                        case TriggerSource.External2:
                            return this.External2Trigger.Value;
                        case TriggerSource.RfBurst:
                            return this.RfBurstTrigger.Value;
                        case TriggerSource.Periodic:
                            return this.PeriodicTrigger.Value;
                        case TriggerSource.Tv:
                            return this.TvTrigger.Value;
                        case TriggerSource.Fmt:
                            // FMT is read straight from Values because it has no typed accessor;
                            // when it was not listed, there is no entry and no panel.
                            return Values.ContainsKey(Properties.FmtTrigger) ? ((ViewModelValue)Values[Properties.FmtTrigger]).Value : null;
                        case TriggerSource.PxiBackplane:
                            return Values.ContainsKey(Properties.PxiBackplaneTrigger) ? this.PxiBackplaneTrigger.Value : null;
                        default:
                            return null;
                    }
                },
                SetFunction = (param, value) =>
                {
                }
            });
        }
        private void AddVideoTrigger(IViewDataEx viewData)
        {
            // The dictionary maps the generic panel's property names to this source's parameter
            // names, which lets one GenericTriggerPanelViewModel serve video, line and both
            // external triggers.
            var internalProperties = new Dictionary<string, string>();
            internalProperties.Add(ValueUtils.Properties.TriggerLevel, ParameterRepository.Names.VideoTriggerLevel);
            internalProperties.Add(ValueUtils.Properties.TriggerDelay, ParameterRepository.Names.VideoTriggerDelay);
            internalProperties.Add(ValueUtils.Properties.TriggerDelayState, ParameterRepository.Names.VideoTriggerDelayState);
            internalProperties.Add(ValueUtils.Properties.TriggerSlope, ParameterRepository.Names.VideoTriggerSlope);
            // The diagram entry points at a property name of this panel rather than at a
            // repository parameter.
            internalProperties.Add(ValueUtils.Properties.TriggerSettingsDiagram, Properties.TriggerSettingsDiagram);


            VideoTrigger.Value = new GenericTriggerPanelViewModel(viewData, internalProperties, this, ViewLocator.CreateChild(Xsa.Names.GateVideoTriggerSettings), ServiceContext);
        }
        private void AddPeriodicTrigger(IViewDataEx viewData)
        {
            PeriodicTrigger.Value = new PeriodicTriggerPanelViewModel(viewData, this, ViewLocator.CreateChild(Xsa.Names.GatePeriodicTriggerSettings), ServiceContext, false);
        }
        private void AddRfBurstTrigger(IViewDataEx viewData)
        {
            RfBurstTrigger.Value = new RfBurstTriggerPanelViewModel(viewData, this, ViewLocator.CreateChild(Xsa.Names.GateRfBustTriggerSettings), ServiceContext, false);
        }
        private void AddTvTrigger(IViewDataEx viewData)
        {
            TvTrigger.Value = new TvTriggerPanelViewModel(viewData, this, ViewLocator.CreateChild(Xsa.Names.TvTriggerSettings), ServiceContext);
        }
        private void AddExt2Trigger(IViewDataEx viewData)
        {
            var internalProperties = new Dictionary<string, string>();
            internalProperties.Add(ValueUtils.Properties.TriggerLevel, MeasIDConstants.External2TriggerLevel);
            internalProperties.Add(ValueUtils.Properties.TriggerSlope, MeasIDConstants.External2TriggerSlope);

            // The zero-span delay compensation setting is shown only when that parameter exists as
            // a boolean parameter and is currently enabled. Otherwise the key is left out of the
            // mapping.
            var zeroSpanDelayCompParam = Data[MeasIDConstants.External2TriggerZeroSpanDelayComp] as IBooleanParameter;
            if (zeroSpanDelayCompParam != null && zeroSpanDelayCompParam.Enabled)
            {
                // The key is a literal string rather than a ValueUtils.Properties name, so it must
                // match whatever name GenericTriggerPanelViewModel looks for.
                internalProperties.Add("ZeroSpanDelayComp", MeasIDConstants.External2TriggerZeroSpanDelayComp);
            }

            internalProperties.Add(ValueUtils.Properties.TriggerSettingsDiagram, Properties.TriggerSettingsDiagram);
            External2Trigger.Value = new GenericTriggerPanelViewModel(viewData, internalProperties, this, ViewLocator.CreateChild(Xsa.Names.GateExt2TriggerSettings), ServiceContext);
        }
        private void AddExt1Trigger(IViewDataEx viewData)
        {
            var internalProperties = new Dictionary<string, string>();
            internalProperties.Add(ValueUtils.Properties.TriggerLevel, MeasIDConstants.External1TriggerLevel);
            internalProperties.Add(ValueUtils.Properties.TriggerSlope, MeasIDConstants.External1TriggerSlope);

            // Same rule as external 2: the delay compensation key is added only for an existing,
            // enabled boolean parameter.
            var zeroSpanDelayCompParam = Data[MeasIDConstants.External1TriggerZeroSpanDelayComp] as IBooleanParameter;
            if (zeroSpanDelayCompParam != null && zeroSpanDelayCompParam.Enabled)
            {
                internalProperties.Add("ZeroSpanDelayComp", MeasIDConstants.External1TriggerZeroSpanDelayComp);
            }

            internalProperties.Add(ValueUtils.Properties.TriggerSettingsDiagram, Properties.TriggerSettingsDiagram);

            External1Trigger.Value = new GenericTriggerPanelViewModel(viewData, internalProperties, this, ViewLocator.CreateChild(Xsa.Names.GateExt1TriggerSettings), ServiceContext);
        }
        private void AddLineTrigger(IViewDataEx viewData)
        {
            var internalProperties = new Dictionary<string, string>();
            // The line trigger exposes only a slope and the diagram; it has no level or delay
            // entries.
            internalProperties.Add(ValueUtils.Properties.TriggerSlope, ParameterRepository.Names.LineTriggerSlope);
            internalProperties.Add(ValueUtils.Properties.TriggerSettingsDiagram, Properties.TriggerSettingsDiagram);

            LineTrigger.Value = new GenericTriggerPanelViewModel(viewData, internalProperties, this, ViewLocator.CreateChild(Xsa.Names.GateLineTriggerSettings), ServiceContext);
        }
        private void AddFmtTrigger(IViewDataEx viewData)
        {
            // Unlike the other sources, the panel is created and registered as a child before its
            // ViewModelValue slot exists, so no accessor is needed.
            var fmtTriggerPanelViewModel = new FmtTriggerPanelViewModel(viewData, this, ViewLocator.CreateChild(Xsa.Names.FmtTriggerSettings), ServiceContext);
            base.AddChild(fmtTriggerPanelViewModel);
            var viewModelValue = new ViewModelValue(Properties.FmtTrigger);
            viewModelValue.Value = fmtTriggerPanelViewModel;
            base.AddValue(viewModelValue);
        }
        private void AddParameters(IViewDataEx viewData)
        {
            var valueInfo = ((ViewData)viewData).ValuesInfo;
            // The gate source value is added only if the view data lists gate source items.
            if (valueInfo.MiscItems.ContainsKey(Xsa.Names.GateSource))
            {
                base.AddValue(viewData.Values[Xsa.Names.GateSource]);
            }
        }
        private void AddPxiBackplaneTrigger(IViewDataEx viewData)
        {
            this.PxiBackplaneTrigger.Value = new PxiBackplaneTriggerPanelViewModel(viewData, this, ViewLocator.CreateChild(Xsa.Names.PxiBackplaneTriggerSettings), ServiceContext);
        }
    }
}
