/*
 * Builds the transmit-power view model for the CALDEMEX measurement on top of TxPowerViewModel.
 * Construction first runs the shared initialization, which ends by filling ViewData through
 * CreateViewData. Only then does it add the hardkey panels, the measurement bar, the input/output
 * panel and the block diagram, and it finishes with RecallUserViewState. This class supplies its
 * own view data type and a generic frequency panel. Its measurement-setup panel receives a list of
 * radio standards under the key "UnsupportedStandards".
 */
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Txp
{
    public class CALDEMEXTxpViewModel : TxPowerViewModel
    {
        public CALDEMEXTxpViewModel(Agilent.SA.InstInterfaces.IMeasurementEx meas, IViewModel parent, Locator locator,
            ServiceContext serviceContext) : base(meas, parent, locator, serviceContext)
        {
            // Only a CALDEMEXTxpViewModel itself initializes here; a class derived from it is expected
            // to call Initialize itself.
            if (this.GetType() == typeof (CALDEMEXTxpViewModel))
                this.Initialize();
        }

        // derived classes will initialize slightly differently
        protected void Initialize()
        {
            // Calls TxPowerViewModel.Initialize, which ends by assigning ViewData from
            // CreateViewData; every panel added below is built from a section of ViewData, so this
            // call has to come first.
            base.Initialize();

            // panels need to be created after initialization and before applying 
            AddHardkeyPanels();

            AddMeasBar();

            AddInputOutputHardkeyPanel();
            AddBlockDiagram();

            // Runs last, once every child panel and view has been added.
            RecallUserViewState();
        }

        protected override MeasurementViewData CreateViewData(ValuesInfo info)
        {
            // Called at the end of TxPowerViewModel.Initialize with the ValuesInfo from
            // InitializeValuesInfo; this class does not override that method, so the view data
            // gets the base key map unchanged.
            return new CaldemexTxpViewData(Measurement, info, ServiceContext).GetInitialized();
        }

        /// <summary>
        /// Add MeasBar
        /// </summary>
        private void AddMeasBar()
        {
            // The measurement bar is built over the whole ViewData rather than one of its
            // sections.
            AddChild(new MeasBarViewModelStandard(this.ViewData, this, this.ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.Unique),
                this.ServiceContext), true);
        }

        /// <summary>
        /// Uses the generic frequency panel, where the GSM variant supplies its own panel type.
        /// </summary>
        protected override void AddFrequencyHardkeyPanel()
        {
            AddChild(
                new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"),
                    ServiceContext),
                true);
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            var unsupportedStandards = new[]
            {
                RadioStandard.TD_SCDMA_Test_Model_1,
                RadioStandard.TD_SCDMA_Test_Model_1_64DPCH,
                RadioStandard.TD_SCDMA_EUTRA_FDD_E_TM_1_1,
                RadioStandard.TD_SCDMA_EUTRA_FDD_E_TM_2,
                RadioStandard.TD_SCDMA_EUTRA_FDD_E_TM_3_1,
                RadioStandard.TD_SCDMA_EUTRA_FDD_E_TM_3_2,
                RadioStandard.TD_SCDMA_E,
                RadioStandard.cdmaOne_RC1_MER,
                RadioStandard.cdmaOne_RC2_MER,
                RadioStandard.cdmaOne_RC3_MER,
                RadioStandard.cdmaOne_RC1_EVM,
                RadioStandard.cdmaOne_RC2_EVM,
                RadioStandard.cdmaOne_RC3_EVM,
                RadioStandard.cdmaOne_RC4_EVM,
                RadioStandard.cdmaOne_RC5_EVM,
                RadioStandard.cdmaOne_RC6_EVM,
                RadioStandard.cdmaOne_RC7_EVM,
                RadioStandard.cdmaOne_RC8_EVM,
                RadioStandard.cdmaOne_RC9_EVM,
                RadioStandard.cdmaOne_RC10_EVM,
                RadioStandard.cdmaOne_RC11_EVM,
                RadioStandard.cdmaOne_Mod1_IS95A_dyn_range,
                RadioStandard.cdmaOne_Mod1_IS98A_dyn_range,
                RadioStandard.cdmaOne_Mod2_IS95A_dyn_range,
                RadioStandard.cdmaOne_Mod2_IS98A_dyn_range,
            };
            // The standards list goes into the MeasSetup values info before the panel is
            // constructed, so it is already present when the panel is built from that same
            // ViewData.MeasSetup.
            ViewData.MeasSetup.ValuesInfo.MiscItems.Add("UnsupportedStandards", unsupportedStandards);

            AddChild(
                new TxPowerMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"),
                    ServiceContext), true);
        }
    }
}
