/*
 * Builds the CCDF view model for ISDB-T. Initialize creates the shared view data with
 * "UsingExtGainBtsMs" true, runs base setup, then recalls user view state. The constructor runs
 * Initialize only for this exact type. The override adds an ISDB-T setup panel bound to the
 * measurement setup.
 */
using Keysight.XFramework;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model;
using Keysight.XFramework.Presentation;

using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation.Ccdf
{
    public class IsdbtCcdfViewModel:CcdfViewModel
    {
        public IsdbtCcdfViewModel(IMeasurementEx meas,
                                    IViewModel parent,
                                    Locator locator,
                                    ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // A subclass fails this exact-type check, so it skips this call and runs its own
            // setup.
            if (this.GetType() == typeof(IsdbtCcdfViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            ValuesInfo vi = new ValuesInfo();
            // The external-gain item is passed into the view data as true.
            vi.MiscItems.Add("UsingExtGainBtsMs", true);
            // Shared CaldemexCcdfViewData; set before base.Initialize, which follows.
            ViewData = new CaldemexCcdfViewData(Measurement, vi, ServiceContext).GetInitialized();
          
            base.Initialize();

            // Recall runs after base setup, as the last step.
            this.RecallUserViewState();
        }         

        /// <summary>
        /// The panel reads ViewData.MeasSetup, so ViewData must already be set when this runs.
        /// </summary>
        protected override void AddMeasSetupHardkeyPanel()
        {
            this.AddChild(new IsdbtCcdfMeasSetupHardkeyPanelViewModel(this.ViewData.MeasSetup,
                                                                this,
                                                                this.ViewLocator.CreateChild("MeasSetup"),
                                                                this.ServiceContext));             
        }
    }
}
