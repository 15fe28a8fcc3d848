/*
 * Builds the Trace hardkey panel. It has one Settings tab, and that tab's trace-smoothing keys are
 * shown only while the selected result is EVM vs Symbol. Initialize adds the tab and attaches one
 * modifier to both smoothing values. OnSelectedResultChanged writes the private flag that the
 * modifier watches, so each selection change re-evaluates the keys' visibility.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.WlanEvm;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Trace HardkeyPanelViewModel.
    /// </summary>
    public class TraceHardkeyPanelViewModel : HardkeyPanelViewModelEx
    {
        #region Fields
        /// <summary>
        /// Visibility flag shared by both smoothing keys. OnSelectedResultChanged writes it and the
        /// modifier built in AddTraceSettingTab reads it.
        /// </summary>
        private IBooleanParameter _smoothSettingVisible = new BooleanParameter();
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewData">ViewData</param>
        /// <param name="parent">Parent</param>
        /// <param name="viewLocator">ViewLocator</param>
        /// <param name="serviceContext">ServiceContext</param>
        public TraceHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only the exact type runs Initialize here, so a derived class must call it from its
            // own constructor.
            if (GetType() == typeof(TraceHardkeyPanelViewModel))
            {
                Initialize();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Initialize object
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = () => SoftpanelResources.Trace;
            AddTraceSettingTab();
        }

        /// <summary>
        /// Create Tab for Settimgs
        /// </summary>
        private void AddTraceSettingTab()
        {
            var item = new StdSettingsPanelViewModel<TracePanelView>(ViewData, this, ViewLocator.CreateChild("Settings"), ServiceContext)
            {
                Name = { GetFunction = () => SoftpanelResources.Settings }
            };

            //hide the trace smoothing keys if "Trace Smoothing" isn't effective for the selected trace.
            var smoothTraceValue = (BooleanParamValue)item.Values[NameStrings.ViewSmoothTrace];
            var winLenValue = (NumericParamValue)item.Values[NameStrings.ViewSmoothWindowLength];
            // One modifier instance is attached to both values and listens on the flag. True gives
            // Visible; false gives Collapsed rather than Hidden.
            var smoothModifier = new ValueModifier<ParamValue>(pv => pv.Visibility = _smoothSettingVisible.Value ? VisibilityType.Visible : VisibilityType.Collapsed, _smoothSettingVisible);

            smoothTraceValue.Modifier = smoothModifier;
            winLenValue.Modifier = smoothModifier;

            // The modifiers are attached before the tab is added as a child.
            AddChild(item);
        }

        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            IViewModel newSelection = null;
            // A null change leaves newSelection null, which falls through to the hide branch
            // below.
            if (e != null)
            {
                //scan the target
                newSelection = NavigationService.GetViewModel(e.Selection);
            }

            // Any selection that is not a TraceResultViewModelBase, such as a non-trace view
            // model, also hides the smoothing keys.
            var result = newSelection as TraceResultViewModelBase;
            if (result == null)
            {
                _smoothSettingVisible.Value = false;
                return;
            }

            // The match is made on the result's display name against the localized resource
            // string, not on its type.
            var name = result.Name.Value;
            //When the selected trace is EVM vs Symbol, Trace Smoothing settings are shown, otherwise they are hidden
            if (name == SoftpanelResources.EvmVsSymbol)
            {
                _smoothSettingVisible.Value = true;
            }
            else
            {
                _smoothSettingVisible.Value = false;
            }
        }
        #endregion
    }
}
