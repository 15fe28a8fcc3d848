using Agilent.SA.Vsa;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls.Infrastructure;
using Xsa.Presentation.AnalogDemod;
namespace Xsa.Presentation.Evm
{
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;
    using System.Windows.Controls;
    using Agilent.SA.Measurements.LteAdvEvm;

    using Keysight.XFramework.Presentation;

    /// <summary>
    /// The base class for DL/UL RB mapping page view models.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "xaml file names")]
    public abstract class LteRbMappingPageViewModel : DialogPageViewModelEx
    {
        #region /////////////////////////////////////////////////// Private/Protected Member Variables
        /// <summary>
        /// The RB mapping manager for this measurement.
        /// </summary>
        protected LteRbMappingManager RbMappingManager { get; private set; }

        #endregion /////////////////////////////////////////////////// Private/Protected Member Variables

        #region /////////////////////////////////////////////////// Construction & Initialization
        /// <summary>
        /// Initializes a new instance of the <see cref="LteRbMappingPageViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The view data service of the defining plug-in.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="viewLocator">The view locator service.</param>
        /// <param name="serviceContext">The service context.</param>
        public LteRbMappingPageViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The class is abstract, so this check only fails in subclasses. Their own guard then
            // starts Initialize from the most-derived type.
            if (this.GetType() == typeof(LteRbMappingPageViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Initializes the instance.
        /// </summary>
        protected void Initialize()
        {
            // The dialog page base must be ready before values are added to it.
            base.Initialize();

            // Created before the value below is added, so RefreshRbMapping never sees a null
            // manager after Initialize. Each page instance owns its own manager.
            this.RbMappingManager = new LteRbMappingManager(this.ViewData);

            // Changes to this parameter trigger the modifier below. It marks the grid for a
            // rebuild instead of redrawing at once.
            var modifier = this.ViewData.SafeGetValue<EnumParamValue>("ModeDemodLTEBW");
            var rbAllocData = new ResultValueEx("RbAllocData")
            {
                GetFunction = this.RefreshRbMapping,
                Modifier = new ValueModifier<ResultValueEx>((pv) =>
                {
                    // The value is only a manager after GetFunction has run once. Before that
                    // there is nothing to renew.
                    if (pv.Value != null)
                    {
                        ((LteRbMappingManager)pv.Value).Renew();
                    }
                },
                modifier)
            };

            // The view binds to "RbAllocData", so reading it is what drives a grid refresh.
            this.AddValue(rbAllocData);
        }

        #endregion /////////////////////////////////////////////////// Construction & Initialization

        #region /////////////////////////////////////////////////// Overrides
        /// <summary>
        /// Called when a Dialog is Activated.
        /// </summary>
        /// <param name="view">
        /// The Dialog's View.
        /// </param>
        protected override void Activated(object view)
        {
            // Runs the base handling before the View property is used.
            base.Activated(view);

            // With no view there is no grid to attach. The manager keeps any earlier grid and its
            // pending renew.
            if (this.View == null)
            {
                return;
            }

            // The view must name its grid "_rbGrid". If it is missing or of another type, the cast
            // gives null and Refresh does nothing.
            this.RbMappingManager.SetRbMappingGrid(this.View.FindName("_rbGrid") as Agilent.Vsa.LTE.LteRBAllocGrid);
        }

        #endregion /////////////////////////////////////////////////// Overrides

        #region /////////////////////////////////////////////////// Private Functions
        /// <summary>
        /// This is the entry function for Resource Block Mapping grid. The RB Mapping grid updating is defer until this function is called.
        /// </summary>
        /// <returns>
        /// An LteRbMappingManager instance. Using as a singleton for Resource Block Mapping Manager.
        /// </returns>
        private LteRbMappingManager RefreshRbMapping()
        {
            // The manager can be null only before Initialize has run.
            if (this.RbMappingManager != null)
            {
                // Updates the grid as a side effect. The bound value itself is the manager
                // instance.
                this.RbMappingManager.Refresh();
            }

            // The same instance is returned every time, so bindings see a stable object.
            return this.RbMappingManager;
        }
        #endregion /////////////////////////////////////////////////// Private Functions
    }

    /// <summary>
    /// The base class for DL RB mapping page view models.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "xaml file names")]
    public abstract class LteDlRbMappingPageViewModel : LteRbMappingPageViewModel
    {
        #region /////////////////////////////////////////////////// Construction & Initialization
        /// <summary>
        /// Initializes a new instance of the <see cref="LteDlRbMappingPageViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The view data service of the defining plug-in.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="viewLocator">The view locator service.</param>
        /// <param name="serviceContext">The service context.</param>
        public LteDlRbMappingPageViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(LteDlRbMappingPageViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Initializes the instance.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            // The DL pages label the grid with the PDSCH RB mapping title.
            var rbAllocTitle = new LocalLabelEx("RbAllocTitle");
            rbAllocTitle.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.LtePdschRbMapping;
            this.AddValue(rbAllocTitle);
        }

        #endregion /////////////////////////////////////////////////// Construction & Initialization
    }

    /// <summary>
    /// The base class for UL RB mapping page view models.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "xaml file names")]
    public abstract class LteUlRbMappingPageViewModel : LteRbMappingPageViewModel
    {
        #region /////////////////////////////////////////////////// Construction & Initialization
        /// <summary>
        /// Initializes a new instance of the <see cref="LteUlRbMappingPageViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The view data service of the defining plug-in.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="viewLocator">The view locator service.</param>
        /// <param name="serviceContext">The service context.</param>
        public LteUlRbMappingPageViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(LteUlRbMappingPageViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Initializes the instance.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            // The UL pages label the grid with the PUSCH RB mapping title.
            var rbAllocTitle = new LocalLabelEx("RbAllocTitle");
            rbAllocTitle.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.LtePuschRbMapping;
            this.AddValue(rbAllocTitle);
        }

        #endregion /////////////////////////////////////////////////// Construction & Initialization
    }

    /// <summary>
    /// The manager for LTE RB mapping 
    /// </summary>
    public class LteRbMappingManager
    {
        #region /////////////////////////////////////////////////// Private Member Variables
        /// <summary>
        /// The view data holds the measurement interfaces and the data read on each refresh.
        /// </summary>
        private IViewDataEx _viewData;
        private Agilent.Vsa.LTE.LteRBAllocGrid _rbGrid;
        private Agilent.Vsa.LTE.DemodLTE _allocData;
        private Agilent.SA.Measurements.LteAdvEvm.UIHelper _uiHelper;

        /// <summary>
        /// 1 means it needs to renew the RB mapping grid
        /// </summary>
        private int _renewPending = 1;
        #endregion /////////////////////////////////////////////////// Private Member Variables

        #region /////////////////////////////////////////////////// Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="LteRbMappingManager"/> class.
        /// </summary>
        /// <param name="viewData">The view data service of the defining plug-in.</param>
        public LteRbMappingManager(IViewDataEx viewData)
        {
            // Nothing else is set here. The grid arrives later through SetRbMappingGrid, and the
            // allocation data is built on the first Refresh.
            _viewData = viewData;
        }
        #endregion /////////////////////////////////////////////////// Construction

        #region /////////////////////////////////////////////////// Public Functions
        /// <summary>
        /// Sets the grid for RB mapping.
        /// </summary>
        /// <param name="rbGrid">
        /// The grid for RB mapping.
        /// </param>
        public void SetRbMappingGrid(Agilent.Vsa.LTE.LteRBAllocGrid rbGrid)
        {
            // An atomic swap, so a grid set on one thread is seen by a Refresh on another.
            System.Threading.Interlocked.Exchange(ref _rbGrid, rbGrid);
        }

        /// <summary>
        /// This method will provide an update refresh of RB mapping grid at the next time it refres.
        /// It handles multiple calls from model.
        /// </summary>
        public void Renew()
        {
            // Multi calls of Renew function from model will only refresh Rb grid once at next time of refresh.
            System.Threading.Interlocked.Exchange(ref _renewPending, 1);
        }

        /// <summary>
        /// Redraws the RB mapping grid UI.
        /// </summary>
        public void Refresh()
        {
            // Without a grid, nothing is built or drawn. The pending renew flag is left untouched
            // until a grid is set.
            if (this._rbGrid == null)
            {
                return;
            }

            // CompareExchange returns the old value, so renewData is true exactly when the flag
            // held 1. Because the flag starts at 1, the first Refresh with a grid builds
            // _allocData before PopulateRbAllocData uses it.
            bool renewData = System.Threading.Interlocked.CompareExchange(ref _renewPending, 0, 1) == 1;

            if (renewData)
            {
                // A renew replaces the whole description object rather than editing the old one.
                _allocData = new Agilent.Vsa.LTE.DemodLTE();
                _allocData.IsLTEAdvancedCarrier = true;

                var traceViews = this._viewData.Measurement.GetInterface<ILteaMeasurementDisplay>().Traces;
                // Colors are only set up when at least one trace view exists. Otherwise the new
                // description keeps its default colors.
                if (traceViews != null && traceViews.Length > 0)
                {
                    var colors = traceViews[0].AllBurstColorsArgb;
                    _allocData.InitializeColors(ref colors, traceViews[0].ModTypeColorArgb(0x4));
                }
            }

            // UIHelper is created once, on first use, and reused afterwards.
            System.Threading.LazyInitializer.EnsureInitialized(ref this._uiHelper, () => new UIHelper());
            // The mapping is read for the currently active component carrier, so switching
            // carriers shows that carrier's users.
            var currentCcIndex = _viewData.Measurement.GetInterface<ILteAdvUserDataProviders>().ActiveCcIndexProvider.Data;
            var mapping = _viewData.Measurement.GetInterface<ILteAdvUserMappingGetter>().GetUserMapping(currentCcIndex);
            // Runs on every refresh, renewed or not, so allocation contents follow the current
            // mapping.
            this._uiHelper.PopulateRbAllocData(_allocData, currentCcIndex, this._viewData.Data, mapping);

            // The grid only receives a new description when one was built above. Otherwise the
            // existing object was updated in place.
            if (renewData)
            {
                _rbGrid.Description = _allocData;
            }
        }
        #endregion /////////////////////////////////////////////////// Public Functions
    }

    /// <summary>
    /// Provies methods related LTE EVM BlockF view model.
    /// </summary>
    internal class LteEvmBlockFViewModel : SoAppsMeasBarBlockFViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LteEvmBlockFViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The view data service of the defining plug-in.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="viewLocator">The view locator service.</param>
        /// <param name="serviceContext">The service context.</param>
        public LteEvmBlockFViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only the exact type runs the private Initialize.
            if (this.GetType() == typeof(LteEvmBlockFViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Gets the type of view.
        /// </summary>
        protected override System.Type ViewType
        {
            get
            {
                // The view type is fixed here, not taken from a View attribute.
                return typeof(MeasBarBlockFView);
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            // Base items are added before the EVM averaging items. The order of the Add calls sets
            // the order in which values are registered.
            base.Initialize();

            // Each Add call registers the values for one measurement bar item.
            this.AddEvmAverageHold();
            this.AddEvmAverageState();
            this.AddIfGain();
            this.AddNfe();                                       
        }
        
        private void AddEvmAverageHold()
        {
            // The modifier below keys off this parameter. The annotation is hidden while averaging
            // is off.
            var averageState = this.Data.SafeGet<Keysight.SA.Data.IBooleanParameter>("LteAdvEvmAvgEnable");

            var currentAverageHold = new ResultValueEx("AverageHoldAnnotation");
            currentAverageHold.GetFunction = this.GetAverageHold;
            // Re-evaluated whenever the averaging enable changes, so visibility tracks that
            // parameter.
            currentAverageHold.Modifier = new ValueModifier<ResultValueEx>(rv => { rv.IsVisible = averageState.Value; }, averageState);
            this.AddValue(currentAverageHold);

            // This title string is the key the value is registered under.
            var averageNumberTitle = "Average Number";
            var averageNumber = new NumericParamValue(this.Data.SafeGet<Keysight.SA.Data.IIntParameter>("LteAdvEvmNumberOfAverages"));
            averageNumber.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AverageHoldNumberPipe;
            this.AddValue(averageNumberTitle, averageNumber);
        }

        private string GetAverageHold()
        {
            // Read again on each call rather than captured, so the current state is used.
            var averageState = this.Data.SafeGet<Keysight.SA.Data.IBooleanParameter>("LteAdvEvmAvgEnable");
            string averageState_state = string.Empty;
            // When averaging is off this returns an empty string, matching the hidden annotation.
            if (averageState.Value)
            {
                var progressPercentage = this.Data.SafeGet<Keysight.SA.Data.IDoubleParameter>("LteAdvEvmProgressPercentage");
                // Uses the progress parameter's own formatting. For example, a value formatted as
                // "40 %" gives "Avg|Hold: 40 %".
                averageState_state = string.Format("Avg|Hold: {0}", progressPercentage.FormattedValue);
            }

            return averageState_state;
        }

        private void AddEvmAverageState()
        {
            // The key the toggle is registered under.
            var averagingTitle = "Average State";
            // Binds the same enable parameter that controls the hold annotation. Toggling it here
            // shows or hides that annotation.
            var averaging = new BooleanParamValue(
                this.Data.SafeGet<Keysight.SA.Data.IBooleanParameter>("LteAdvEvmAvgEnable"))
            {
                InitLabelType = BoolLabelType.ButtonState,
                LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Averaging,
            };

            this.AddValue(averagingTitle, averaging);
        }
    }
}
