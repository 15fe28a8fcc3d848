/*
 * Builds the CCDF view model for DTMB. The constructor calls Initialize only for this exact type.
 * Initialize builds the shared view data with "UsingExtGainBtsMs" true, runs base setup, then
 * recalls user view state. AddMeasSetupHardkeyPanel adds the DTMB setup panel as a child.
 */
using Keysight.XFramework;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model;
using Keysight.XFramework.Presentation;

using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation.Ccdf
{
    public class DtmbCcdfViewModel : CcdfViewModel
    {
         #region Constructors
        public DtmbCcdfViewModel(IMeasurementEx meas,
                                    IViewModel parent,
                                    Locator locator,
                                    ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // A subclass fails this check and so gets no call here; it is left to run its own
            // setup.
            if (this.GetType() == typeof(DtmbCcdfViewModel))
            {
                Initialize();
            }
        }
        #endregion

        protected new void Initialize()
        {
            ValuesInfo vi = new ValuesInfo();
            // The "UsingExtGainBtsMs" item goes in as true through the ValuesInfo handed to the
            // view data.
            vi.MiscItems.Add("UsingExtGainBtsMs", true);
            // Shared CaldemexCcdfViewData, assigned before base setup because that step follows.
            ViewData = new CaldemexCcdfViewData(Measurement, vi, ServiceContext).GetInitialized();
          
            base.Initialize();

            // View state is recalled last, after ViewData and base setup are done.
            this.RecallUserViewState();
        }         

        /// <summary>
        /// The child panel is bound to ViewData.MeasSetup under a "MeasSetup" locator, so ViewData
        /// must exist when this runs.
        /// </summary>
        protected override void AddMeasSetupHardkeyPanel()
        {
            this.AddChild(new DtmbCcdfMeasSetupHardkeyPanelViewModel(this.ViewData.MeasSetup,
                                                                this,
                                                                this.ViewLocator.CreateChild("MeasSetup"),
                                                                this.ServiceContext));             
        }
    }
}
