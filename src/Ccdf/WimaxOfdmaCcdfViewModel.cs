/*
 * Builds the CCDF view model for WiMAX OFDMA. The constructor calls Initialize only for this exact
 * type. Initialize creates the shared view data with "UsingExtGainBtsMs" true, runs base setup and
 * recalls saved user view state. The override adds the WiMAX OFDMA setup panel under a "MeasSetup"
 * child locator.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Ccdf
{
    public class WimaxOfdmaCcdfViewModel:CcdfViewModel
    {
        #region Constructors
        public WimaxOfdmaCcdfViewModel(IMeasurementEx meas,
                                    IViewModel parent,
                                    Locator locator,
                                    ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // Because of this exact-type check, a subclass skips this call and runs its own setup.
            if (this.GetType() == typeof(WimaxOfdmaCcdfViewModel))
            {
                Initialize();
            }
        }
        #endregion

        protected new void Initialize()
        {
            ValuesInfo vi = new ValuesInfo();
            // The external-gain item is passed as true into the view data constructor.
            vi.MiscItems.Add("UsingExtGainBtsMs", true);
            // Uses the shared CaldemexCcdfViewData; ViewData must exist before base.Initialize.
            ViewData = new CaldemexCcdfViewData(Measurement, vi, ServiceContext).GetInitialized();
          
            base.Initialize();

            // Recall is the final step, once ViewData and base setup are in place.
            this.RecallUserViewState();
        }         

        /// <summary>
        /// The panel reads ViewData.MeasSetup, so ViewData has to be assigned before this runs.
        /// </summary>
        protected override void AddMeasSetupHardkeyPanel()
        {
            this.AddChild(new WimaxOfdmaCcdfMeasSetupHardkeyPanelViewModel(this.ViewData.MeasSetup,
                                                                this,
                                                                this.ViewLocator.CreateChild("MeasSetup"),
                                                                this.ServiceContext));             
        }
    }
}
