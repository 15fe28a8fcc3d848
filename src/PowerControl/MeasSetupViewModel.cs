using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using AgMeasurement = Agilent.SA.Measurements;

namespace Xsa.Presentation.PowerControl
{
    /// <summary>
    /// Measurement setup view model for one PowerControl view type
    /// </summary>
    public class MeasSetupViewModel : AggregatingPanelViewModel<IViewData>
    {
        private AgMeasurement.PowerStep.EnumViewType _viewType;

        /// <summary>
        /// Gets or sets the data dictionary.
        /// </summary>
        /// <value>
        /// The data dictionary.
        /// </value>
        IDataDictionary DataDictionary { get; set; }

        /// <summary>
        /// Initializes a new instance of the MeasSetupViewModel class.
        /// </summary>
        /// <param name="dataDictionary">The Meas Class's Data Dictionary.</param>
        /// <param name="viewType">The view type.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="viewLocator">The view locator.</param>
        /// <param name="serviceContext">The service context.</param>
        public MeasSetupViewModel(
            IDataDictionary dataDictionary,
            AgMeasurement.PowerStep.EnumViewType viewType,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(null, parent, viewLocator, serviceContext)
        {
            // The view type is stored before Initialize, since Initialize picks the names from it.
            _viewType = viewType;

            if (GetType() == typeof(MeasSetupViewModel))
            {
                this.Initialize();
            }

            // The data dictionary is assigned after Initialize, so Initialize cannot read it.
            this.DataDictionary = dataDictionary;
        }

        #region Private Methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            base.Initialize();

            switch (_viewType)
            {
                case AgMeasurement.PowerStep.EnumViewType.PrachPwr:
                    // Name holds the same token text the hardkey panel uses for locators and
                    // matches in SelectedItemChanged.
                    Name.Value = "PRACH Power";
                    ShortName.Value = SoftpanelResources.PrachPwr;
                    TabName.Value = SoftpanelResources.PrachPwr;
                    break;
                case AgMeasurement.PowerStep.EnumViewType.SlotPhasePhase:
                    Name.Value = "Slot Phase";
                    ShortName.Value = SoftpanelResources.SlotPhaseWPhase;
                    TabName.Value = SoftpanelResources.SlotPhaseWPhase;
                    break;
                case AgMeasurement.PowerStep.EnumViewType.SlotPhasePwrGraph:
                    Name.Value = "Slot Phase Pwr Graph";
                    ShortName.Value = SoftpanelResources.SlotPhaseWPwr;
                    TabName.Value = SoftpanelResources.SlotPhaseWPwr;
                    break;
                case AgMeasurement.PowerStep.EnumViewType.SlotPwr:
                default:
                    Name.Value = "Slot Power";
                    ShortName.Value = SoftpanelResources.SlotPwr;
                    TabName.Value = SoftpanelResources.SlotPwr;
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Adds a child view model to the collection of child view models
        /// </summary>
        /// <param name="child">The child view model</param>
        public void AddChildVM(IViewModel child)
        {
            // Public wrapper so the hardkey panel can attach tabs, adding each one with the same
            // true flag it uses for its own children.
            this.AddChild(child, true);
        }
    }
}
