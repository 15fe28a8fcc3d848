/*
 * Builds the Sync Format settings panel by binding the downlink, uplink and NB-IoT sync and format
 * values, then adding four child dialogs opened by action values. Which Tx Antenna dialog is built
 * depends on a licence check fed by whether the parent data's name contains "TDD". Each dialog is
 * created once, added as a child, and reopened as the same instance on every press.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements.LteAdvEvm;
    using Agilent.SA.Serialize;
    using Agilent.SA.Types;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System;
    using System.Linq;

    /// <summary>
    /// Implementation of the Sync Format View Model
    /// </summary>
    [View(typeof(LteCcSyncFormatView))]
    public class LteCcSyncFormatViewModel : SelectorSettingsPanelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LteCcSyncFormatViewModel"/> class.
        /// </summary>
        /// <param name="viewData">the view data object</param>
        /// <param name="parent">the parent view model</param>
        /// <param name="viewLocator">the view locator</param>
        /// <param name="serviceContext">the service context</param>
        public LteCcSyncFormatViewModel(IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when the object is exactly this class; a derived type's
            // constructor gets no setup from here.
            if (this.GetType() == typeof(LteCcSyncFormatViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Occurs during constructor initialization.
        /// </summary>
        protected void Initialize()
        {
            // Base setup runs before the title, values and dialogs of this panel are added.
            base.Initialize();
            this.Name.GetFunction = SoftpanelResources.Methods.SyncFormat;

            // TxAntenna, AdvancedSyncSetup, AdvancedDemodSetup and EMTCSetup are in this list
            // because their action values are looked up below.
            this.ViewData.IncludeValuesByName(this,
                new string[]
                {"DLSyncType", "DemodLTEPilotPRS", "DemodLTECellId", "DemodLTECellIdMode",
                "DemodLTEMIMODecoding", "DemodLTEPDSCHCellSpecificRatio", "DemodLTEServingCellIdx",
                "TxAntenna", "NBIoTTxAntenna", "ULSyncType", "DemodLTEULHalfSubcarShift",
                "DemodLTEPuschDftSwap", "EMTCSetup", "DemodLTECarrierAllocated", "AdvancedSyncSetup",
                "AdvancedDemodSetup", "DemodNBIoT_DL_Sync_Type", "DemodNBIoT_UL_Sync_Type"});

                IViewModel txAntennaDialog = null;
                // The cast throws InvalidCastException if the parent data is not ISaveRecallable,
                // and Contains is a case-sensitive match on "TDD". A passing check builds
                // TxAntennaViewModel, otherwise LteTxAntennaViewModel. Both use the same "Tx
                // Antenna" locator and the same TxAntenna action.
                if (LteAdvEvmParamsChecker.IsNBIoT_eMTCLicensed(((ISaveRecallable)this.Data.Parent).Name.Contains("TDD")))
                {
                    txAntennaDialog = new TxAntennaViewModel(this.ViewData, this,
                        this.ViewLocator.CreateChild("Tx Antenna"), this.ServiceContext);
                }
                else
                {
                    txAntennaDialog = new LteTxAntennaViewModel(this.ViewData, this,
                    this.ViewLocator.CreateChild("Tx Antenna"), this.ServiceContext);
                }
                this.AddChild(txAntennaDialog);
                // The lambda captures whichever dialog was chosen above, so the choice is fixed
                // for the life of this panel.
                this.Values.SafeGetValue<ActionValue>("TxAntenna").Action = () =>
                {
                    this.NavigationService.OpenDialog(txAntennaDialog);
                };

                // Advanced sync setup dialog, opened from the AdvancedSyncSetup action.
                IViewModel advSyncSetupDialog = new LteSyncAdvViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("AdvancedSyncSetup"), this.ServiceContext);
            this.AddChild(advSyncSetupDialog);
            this.Values.SafeGetValue<ActionValue>("AdvancedSyncSetup").Action = () =>
            {
                this.NavigationService.OpenDialog(advSyncSetupDialog);
            };

            // Advanced demod setup dialog, opened from the AdvancedDemodSetup action.
            IViewModel advDemodSetupDialog = new LteDemodAdvViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("Advanced Demod Setup"), this.ServiceContext);

            this.AddChild(advDemodSetupDialog);
            this.Values.SafeGetValue<ActionValue>("AdvancedDemodSetup").Action = () =>
            {
                this.NavigationService.OpenDialog(advDemodSetupDialog);
            };

            // eMTC setup dialog, opened from the EMTCSetup action.
            IViewModel eMTCSetupDialog = new LteEMTCViewModel(this.ViewData, this,
            this.ViewLocator.CreateChild("eMTC Setup"), this.ServiceContext);
            this.AddChild(eMTCSetupDialog);
            this.Values.SafeGetValue<ActionValue>("EMTCSetup").Action = () =>
            {
                this.NavigationService.OpenDialog(eMTCSetupDialog);
            };
        }

    }
}
