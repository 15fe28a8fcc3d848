using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// EvmMeasSetupSummaryElseTabViewModel
    /// </summary>
    [View(typeof(EvmMeasSetupSummaryElseTabView))]
    internal class EvmMeasSetupSummaryElseTabViewModel : DialogPageViewModelEx
    {
        #region Constructors
        /// <summary>
        /// Constructor. Do not call this directly. Use ViewModelBase.ConstructViewModel instead.
        /// </summary>
        /// <param name="viewData">ViewData that provides instrument parameters binding</param>
        /// <param name="parent">Parent view model</param>
        /// <param name="viewLocator">ViewLocator</param>
        /// <param name="serviceContext">ServiceContext</param>
        public EvmMeasSetupSummaryElseTabViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a derived constructor is not overtaken
            // by setup meant for this class.
            if (GetType() == typeof(EvmMeasSetupSummaryElseTabViewModel))
            {
                Initialize();
            }
        }
        #endregion

        #region Methods
        // This method is for add stuff common to instances of this class.
        // Do not send this class name to client because instance of derived class
        // comes here also because this class is called by constructor of derived class first.
        /// <summary>
        /// Initialize() for XFramework
        /// </summary>
        protected void Initialize()
        {
            // Values are added by name first, and then the local section labels are added.
            base.Initialize();
            Name.GetFunction = () => SoftpanelResources.Else;
            ValueUtils.AddValuesByName(this, ViewData);

            //add sync
            var synclabel = new LocalLabel("Sync") { LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Sync };
            // Sync and Compensation are labels only, with no bound parameter behind them.
            AddValue(synclabel);

            //add compensation
            var comp = new LocalLabel("Compensation") { LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Compensation };
            AddValue(comp);

            //add filter
            var radioStd = Data.SafeGet<IEnumParameter>("WLANRadioStd");
            // The Filter label is visible only while the radio standard is Accessdot11a. The
            // modifier watches radioStd, so the label's visibility updates whenever that standard
            // changes.
            var filter = new LocalLabelEx("Filter")
            {
                LabelFunc = () => SoftpanelResources.Filter,
                Modifier = new ValueModifier<LocalLabelEx>(label => label.IsVisible = (WLANRadioStandard)radioStd.Value == WLANRadioStandard.Accessdot11a, radioStd),
            };
            AddValue(filter);
        }
        #endregion
    }
}
