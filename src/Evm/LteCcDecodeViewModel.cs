/*
 * Builds the Decode settings panel by binding the bit-vector selection values for downlink and
 * uplink channels and two dialog buttons. The RNTI/DCI settings dialog and the PUSCH/PUCCH
 * decode-parameter dialog are each created once, added as children and opened by their action
 * values.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System;

    /// <summary>
    /// Implementation of the Decode View Model
    /// </summary>
    [View(typeof(LteCcDecodeView))]
    public class LteCcDecodeViewModel : SelectorSettingsPanelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LteCcDecodeViewModel"/> class.
        /// </summary>
        /// <param name="viewData">the view data object</param>
        /// <param name="parent">the parent view model</param>
        /// <param name="viewLocator">the view locator</param>
        /// <param name="serviceContext">the service context</param>
        public LteCcDecodeViewModel(IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when the object is exactly this class; a derived type's
            // constructor gets no setup from here.
            if (this.GetType() == typeof(LteCcDecodeViewModel))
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
            this.Name.GetFunction = SoftpanelResources.Methods.Decode;

            // RNTIDCISettingsDL and PUSCHPUCCHDecodeParams must be included here, because the
            // SafeGetValue lookups below attach the dialog-opening actions to exactly those names.
            this.ViewData.IncludeValuesByName(this,
                new string[] {"DemodLTEPBCHBitVectorSelect", "DemodLTEPCFICHBitVectorSelect", "DemodLTEPDCCHBitVectorSelect", "DemodLTEPDSCHBitVectorSelect", "RNTIDCISettingsDL",
                "DemodLTEPUSCHBitVectorSelect","DemodLTEPUCCHBitVectorSelect", "PUSCHPUCCHDecodeParams"});

            // Created once, and every press of RNTIDCISettingsDL reopens this same instance.
            IViewModel rntiDciSettingsDialog = new LteRntiDciDecodeViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("RNTI and DCI Settings"),this.ServiceContext);
            this.AddChild(rntiDciSettingsDialog);
            this.Values.SafeGetValue<ActionValue>("RNTIDCISettingsDL").Action = () =>
            {
                this.NavigationService.OpenDialog(rntiDciSettingsDialog);
            };

            // Same pattern for the PUSCH/PUCCH decode parameters, opened from the
            // PUSCHPUCCHDecodeParams action.
            IViewModel phyChSettingsDialog = new LtePuschCchDecodeViewModel(this.ViewData, this,
                  this.ViewLocator.CreateChild("PUSCH PUCCH Decode Params"), this.ServiceContext);
            this.AddChild(phyChSettingsDialog);
            this.Values.SafeGetValue<ActionValue>("PUSCHPUCCHDecodeParams").Action = () =>
            {
                this.NavigationService.OpenDialog(phyChSettingsDialog);
            };
        }

    }
}
