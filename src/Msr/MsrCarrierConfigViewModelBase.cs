/*
 * Builds the carrier configuration UI: the carriers settings panel creates one top-level dialog
 * view model, and that dialog creates a configure page and a presets page. An action value on the
 * panel opens the stored dialog. Both pages derive from a shared base that moves a "Graph" view
 * model out of the view data and under the page, then publishes it as a "Graph" value. Every class
 * passes the same view data down, plus a child locator built from its own. Each constructor runs
 * Initialize only when it is the most derived type, so Initialize runs once per object, after all
 * constructors, and each Initialize calls base.Initialize first.
 */
using Xsa.Measurement.Core;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Presentation;
using System;
using Xsa.Presentation.Utils;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Msr
{
    [View(typeof(MsrCarrierConfigPresetsView))]
    public class MsrCarrierConfigPresetsViewModel : MsrCarrierConfigViewModelBase
    {
        #region Methods

        public MsrCarrierConfigPresetsViewModel(IViewDataEx viewData,
                                                IViewModel parent,
                                                Keysight.XFramework.Common.Locator viewLocator,
                                                Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Runs Initialize only when this exact class is being built. A subclass's constructor
            // would run its own Initialize instead, which reaches this one through
            // base.Initialize, so the setup is not done twice.
            if (GetType() == typeof(MsrCarrierConfigPresetsViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Runs the shared page setup first, which includes the graph handling in the base class.
        /// It then pulls the five named values from the view data and sets the page name function.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            // This below code will include data items available in configuration XML based on config names.
            //////////////////////////////
            ValueUtils.IncludeValuesByName(
                                     this,
                                     ViewData,
                                     "MaxBsRfBw",
                                     "NTC4Carriers",
                                     "CarrierConfigPreset",
                                     "ConfigPresetCascadingList",
                                     "CarrierConfigPresetTable");

            // End of the code to include data items
            //////////////////////////////

            // This below code will to support Preset Command
            //////////////////////////////
            Name.GetFunction = SoftpanelResources.Methods.CarrierConfigPresets;
        }

        #endregion
    }

    [View(typeof(MsrCarrierConfigConfigureView))]
    public class MsrCarrierConfigConfigureViewModel : MsrCarrierConfigViewModelBase
    {
        #region Methods

        public MsrCarrierConfigConfigureViewModel(IViewDataEx viewData,
                                                  IViewModel parent,
                                                  Keysight.XFramework.Common.Locator viewLocator,
                                                  Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Same guard as the presets page: initialization happens here only for this exact
            // type.
            if (GetType() == typeof(MsrCarrierConfigConfigureViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Same order as the presets page: base setup, then the nine named values are included,
        /// then the page name function is set.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            // This below code will include data items available in configuration XML based on config names.
            //////////////////////////////
            ValueUtils.IncludeValuesByName(
                                     this,
                                     ViewData,
                                     "NumOfCarriers",
                                     "CarrierAllocation",
                                     "AllocationBreakPoint",
                                     "AssumedAdjChan",
                                     "ApplyToMeasOffsetLimits",
                                     "ApplyCarrConfToOffsLimitForAcp",
                                     "ApplyCarrConfToOffsLimitForSem",
                                     "ApplyCarrConfToOffsLimitForSpurOnDialog",
                                     "CarrierConfigConfiugreTable");

            // End of the code to include data items
            //////////////////////////////

            // This below code will to support Preset Command
            //////////////////////////////
            Name.GetFunction = SoftpanelResources.Methods.CarrierConfigration;
        }

        #endregion
    }

    /// <summary>
    /// Base for both carrier configuration pages. It adds optional graph handling on top of the
    /// dialog table page and exposes IsTraceVisible as a flag that notifies on change.
    /// </summary>
    public class MsrCarrierConfigViewModelBase : DialogTablePageViewModel
    {
        #region Methods
        /// <summary>
        /// Static, so setting it affects every instance created afterwards. Initialize then stops
        /// right after the base setup and adds neither the graph child nor the Graph value.
        /// </summary>
        public static bool SuppressAddChildCalls;

        bool _isTraceVisible;
        public TraceResultViewModelBase TraceResult { get ; set;}

        #region Constructor
        public MsrCarrierConfigViewModelBase(IViewDataEx viewData,
                                             IViewModel parent,
                                             Keysight.XFramework.Common.Locator viewLocator,
                                             Keysight.XFramework.Common.ServiceContext serviceContext)
                                         : base(viewData, parent, viewLocator, serviceContext)
        {
            // With no service context, the constructor returns before any initialization. Subclass
            // constructors still call their own Initialize, which reaches this class's Initialize
            // through base.Initialize.
            if (serviceContext == null)
            {
                return;
            }

            if (GetType() == typeof(MsrCarrierConfigViewModelBase))
            {
                Initialize();
            }
        }
        #endregion

        #region Methods

        protected void Initialize()
        {
            base.Initialize();
            if (SuppressAddChildCalls)
            {
                return;
            }
            IViewModel graphViewModel = null;
            // The graph view model is optional in the view data. When present, it is moved under
            // this page with a child locator named DialogGraph, added as a child, and the trace is
            // marked visible; when absent, the flag is cleared. Both pages built by the top dialog
            // get the same view data, so each looks up the same Graph entry.
            if (ViewData.ValuesInfo.ViewModels.ContainsKey("Graph"))
            {
                graphViewModel = ViewData.ValuesInfo.ViewModels["Graph"];
                graphViewModel.ReParent(this, ViewLocator.CreateChild("DialogGraph"));
                AddChild(graphViewModel);
                IsTraceVisible = true;
            }
            else
            {
                IsTraceVisible = false;
            }
            
            // The Graph value is added in both cases; with no graph, its Value is null and it is
            // hidden. Example: graph present, so IsTraceVisible was just set true, so IsVisible is
            // true.
            var graphValue = new ViewModelValue("Graph") { Value = graphViewModel, IsVisible = IsGraphVisible(graphViewModel) };
            AddValue(graphValue);
        }

        /// <summary>
        /// Returns false for a missing graph, otherwise the current trace flag.
        /// </summary>
        private bool IsGraphVisible(IViewModel traceGraph)
        {
            if (traceGraph == null)
            {
                return false;
            }

            return IsTraceVisible;
        }

        public bool IsTraceVisible
        {
            get { return _isTraceVisible; }
            set
            {
                // Equal assignments return early, so listeners get a change notification only when
                // the value actually flips.
                if (_isTraceVisible == value)
                {
                    return;
                }

                _isTraceVisible = value;
                NotifyOfPropertyChange(() => IsTraceVisible);
            }
        }
        #endregion
        #endregion
    }

    public class MsrCarrierConfigTopViewModel : DialogViewModelEx
    {
        public override DialogKind Kind { get { return DialogKind.Dialog; } }

        #region Methods

        public MsrCarrierConfigTopViewModel(IViewDataEx viewData,
                                            IViewModel parent,
                                            Keysight.XFramework.Common.Locator viewLocator,
                                            Keysight.XFramework.Common.ServiceContext serviceContext)
                                        : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(MsrCarrierConfigTopViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Adds the values from the view data with both filter arguments null. It then creates the
        /// configure page before the presets page, each with its own child locator, and gives the
        /// dialog a name function that returns an empty string.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            // This below code will include data items available in configuration XML
            //////////////////////////////
            ValueUtils.AddValuesByName(this, ViewData, null, null);
            // End of the code to include data items

            // This below code will add the child view models for the dialog 
            //////////////////////////////
            AddChild
                (new MsrCarrierConfigConfigureViewModel(
                                                        ViewData, // view data
                                                        this, // parent
                                                        ViewLocator.CreateChild("MsrCarrierConfigConfigure"),
                                                        ServiceContext));

            AddChild
                (new MsrCarrierConfigPresetsViewModel(
                                                      ViewData, // view data
                                                      this, // parent
                                                      ViewLocator.CreateChild("MsrCarrierConfigPreset"),
                                                      ServiceContext));

            // This below code will to support Preset Command
            //////////////////////////////
            Name.GetFunction = () => string.Empty;
        }
        #endregion
    }

    [View(typeof(MsrCarriersView))]
    public class MsrCarriersViewModel : SettingsPanelViewModelEx
    {
        #region Fields        
        /// <summary>
        /// Holds the single dialog instance built in Initialize, so the button action reopens that
        /// same object instead of building a new one.
        /// </summary>
        private MsrCarrierConfigTopViewModel _carrierConfigDialogTop;        
        #endregion

        #region Constructor        
        public MsrCarriersViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Keysight.XFramework.Common.Locator viewLocator,
            Keysight.XFramework.Common.ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {

            if (GetType() == typeof(MsrCarriersViewModel))
            {
                Initialize();
            }
        }
        #endregion

        #region Methods

        protected void Initialize()
        {
            base.Initialize();

            // Create the CarrierConfig dialog.
            _carrierConfigDialogTop = new MsrCarrierConfigTopViewModel(ViewData, this, ViewLocator.CreateChild("MsrCarrierConfigDialog"), ServiceContext);
            // The dialog is created and registered as a child before the action that opens it. The
            // action's lambda reads this field when invoked, not when defined.
            AddChild(_carrierConfigDialogTop);

            //Add action value for openning CarrierConfig Dialog
            var carrierConfigBtnValue = new ActionValue("CarrierConfigDialogKey")
            {
                LabelFunc = SoftpanelResources.Methods.ConfigureCarriers,
                Action = () =>
                {
                    NavigationService.OpenDialog(_carrierConfigDialogTop);
                }
            };
            // After the button value, the panel includes three carrier values directly; the
            // configure page also includes these same three names.
            AddValue(carrierConfigBtnValue);

            // This below code will include data items available in configuration XML based on config names.
            //////////////////////////////
            ValueUtils.IncludeValuesByName(this, ViewData, "NumOfCarriers", "CarrierAllocation", "AllocationBreakPoint");

            // End of the code to include data items
            //////////////////////////////

            // This below code will to support Preset Command
            //////////////////////////////
            Name.GetFunction = () => SoftpanelResources.Carriers;
        }
        #endregion
    }
}
