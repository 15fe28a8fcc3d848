/*
 * Builds the GSM transmit-power view model on top of TxPowerViewModel, with the same construction
 * order as the CALDEMEX variant. Shared initialization assigns ViewData, then the panels,
 * measurement bar, input/output panel and block diagram are added, and the user view state is
 * recalled last. It extends the base key map and swaps in GSM-specific view data, measurement bar,
 * frequency panel and measurement-setup panel.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Txp
{
    public class GsmTxpViewModel : TxPowerViewModel
    {
        public GsmTxpViewModel(Agilent.SA.InstInterfaces.IMeasurementEx meas, IViewModel parent, Locator locator,
            ServiceContext serviceContext) : base(meas, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof (GsmTxpViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            // Must run before AddHardkeyPanels, because it is what assigns the ViewData that each
            // panel reads.
            base.Initialize();
            // panels need to be created after initialization and before applying 
            AddHardkeyPanels();
            
            AddMeasBar();

            AddInputOutputHardkeyPanel();
            AddBlockDiagram();

            RecallUserViewState();
        }

        /// <summary>
        /// Invoked from TxPowerViewModel.Initialize; the base map is built first and three entries
        /// are added on top, and the result feeds both the trace view model and CreateViewData.
        /// </summary>
        protected override ValuesInfo InitializeValuesInfo()
        {
            var info = base.InitializeValuesInfo();

            info.KeyMap.Add("FreqHoppingOn", "FreqHoppingOn");
            info.VisibleState.Add("MeasSetupSummaryTable", false);
            // ReferenceLevel keeps its base mapping to YRefValue; this only limits its units to
            // the DbmOnlyUnits set.
            info.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);
            return info;
        }

        protected override MeasurementViewData CreateViewData(ValuesInfo info)
        {
            return new GsmTxpViewData(Measurement, info, ServiceContext).GetInitialized();
        }

        private void AddMeasBar()
        {
            this.AddChild(new GsmMeasBarViewModel(this.ViewData, this, this.ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.Unique),
                this.ServiceContext), true);
        }

        protected override void AddFrequencyHardkeyPanel()
        {
            this.AddChild(
                new GsmFrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"),
                    ServiceContext),
                true);
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            this.AddChild(
                new GsmTxPowerMeasSetupHardkeyPanelViewModel(this.ViewData.MeasSetup, this,
                    this.ViewLocator.CreateChild("MeasSetup"), this.ServiceContext), true);
        }
    }
}
