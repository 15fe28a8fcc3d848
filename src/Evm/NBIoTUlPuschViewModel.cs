using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// Implements the view model for the NBIoT uplink RB mapping, view for NPUSCH parameters.
    /// </summary>
    [View(typeof(NBIoTUlPuschView))]
    public class NBIoTUlPuschViewModel : LteUlRbMappingPageViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NBIoTUlPuschViewModel" /> class.
        /// </summary>
        /// <param name="viewData">Data required to populate this view.</param>
        /// <param name="parent">Parent to this view.</param>
        /// <param name="viewLocator">Locator to help with UI automation.</param>
        /// <param name="serviceContext">The service context.</param>
        public NBIoTUlPuschViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)        // Pass formal params to the base class
        {
            // Exact type guard: a subclass that wants these values must call Initialize itself.
            // Otherwise the long list of NPUSCH arrays is not included at all.
            if (this.GetType() == typeof(NBIoTUlPuschViewModel))     // Only run code if this object is exactly of this type
            {
                // Includes the uplink index and the per-user NPUSCH arrays: subcarrier spacing,
                // format, modulation, the three-tone and six-tone cyclic shifts, group hopping and
                // assignment, sync slot, base sequence, subcarrier indication and offset, RU count
                // and repetition. It then sets the localized title.
                this.Initialize();
            }
        }

        /// <summary>
        /// Initializes the view.
        /// </summary>
        protected void Initialize()
        {
            // Always call the base class initialize first
            base.Initialize();

            // Direct include
            ValueUtils.IncludeValuesByName(this, this.ViewData, "DemodNBIoT_UL_Index", "DemodNBIoT_UL_U_SubCar_Spacing_Array", "DemodNBIoT_UL_U_Pusch_Format_Array", 
                                                                "DemodNBIoT_UL_U_Pusch_T1_ModType_Array",
                                                                "DemodNBIoT_UL_U_Pusch_AllSymbols_Array", "DemodNBIoT_UL_U_Pusch_ThreeTones_CyclicShift_Array",
                                                                "DemodNBIoT_UL_U_Pusch_SixTones_CyclicShift_Array", "DemodNBIoT_UL_U_Pusch_GroupHopping_Enabled_Array",
                                                                "DemodNBIoT_UL_U_Pusch_GroupAssignment_Array", "DemodNBIoT_UL_U_Pusch_SyncSlot_Mode_Array",
                                                                "DemodNBIoT_UL_U_Pusch_SyncSlot_Array",
                                                                "DemodNBIoT_UL_U_Pusch_BaseSeq_Index_Array", "DemodNBIoT_UL_U_Pusch_BaseSeq_State_Array", "DemodNBIoT_UL_U_Pusch_SubCarrier_IndicationField_Array", "DemodNBIoT_UL_U_Pusch_SubCarrier_Offset_Array", "DemodNBIoT_UL_U_PUSCH_RU_Count_Array", "DemodNBIoT_UL_U_PUSCH_Repetition_Array");

            // Localized the title name
            this.Name.GetFunction = () => SoftpanelResources.Methods.NPUSCH();
        }
    }
}
