/*
 * Builds the CCDF view model for DCATV. Initialize fills ViewData with the shared CCDF view data,
 * setting "UsingExtGainBtsMs" to true. It then runs the base setup and finally recalls user view
 * state. The override adds a DCATV setup panel under a "MeasSetup" child locator.
 */
using Keysight.XFramework;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation.Ccdf
{
    public class DcatvCcdfViewModel : CcdfViewModel
    {
        #region Constructors
        public DcatvCcdfViewModel(IMeasurementEx meas,
                                    IViewModel parent,
                                    Locator locator,
                                    ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // Only an object of exactly this type calls Initialize here; a subclass is left to run
            // its own.
            if (this.GetType() == typeof(DcatvCcdfViewModel))
            {
                Initialize();
            }
        }
        #endregion

        protected new void Initialize()
        {
            ValuesInfo vi = new ValuesInfo();
            // The external-gain item is set to true before the ValuesInfo reaches the view data
            // constructor.
            vi.MiscItems.Add("UsingExtGainBtsMs", true);
            // Shared CaldemexCcdfViewData, assigned before base setup because that step follows.
            ViewData = new CaldemexCcdfViewData(Measurement, vi, ServiceContext).GetInitialized();
          
            base.Initialize();

            // Recall runs after base setup, as the last step.
            this.RecallUserViewState();
        }      

        /// <summary>
        /// The panel reads ViewData.MeasSetup, so ViewData has to be set first.
        /// </summary>
        protected override void AddMeasSetupHardkeyPanel()
        {
            this.AddChild(new DcatvCcdfMeasSetupHardkeyPanelViewModel(this.ViewData.MeasSetup,
                                                                this,
                                                                this.ViewLocator.CreateChild("MeasSetup"),
                                                                this.ServiceContext));             
        }		
    }
}
