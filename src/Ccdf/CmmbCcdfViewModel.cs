/*
 * Builds the CCDF view model for CMMB. The constructor runs Initialize only for this exact type.
 * Initialize creates the shared view data with "UsingExtGainBtsMs" set to true, runs base setup
 * and recalls saved view state. The override attaches the CMMB setup panel.
 */
using Keysight.XFramework;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model;
using Keysight.XFramework.Presentation;

using Agilent.SA.InstInterfaces;


namespace Xsa.Presentation.Ccdf
{
    public class CmmbCcdfViewModel : CcdfViewModel
    {
        public CmmbCcdfViewModel(IMeasurementEx meas,
                                    IViewModel parent,
                                    Locator locator,
                                    ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // A subclass fails this exact-type check, so it runs its own setup instead of this
            // one.
            if (this.GetType() == typeof(CmmbCcdfViewModel))
            {
                Initialize();
            }
        }
      
        protected new void Initialize()
        {          
            ValuesInfo vi = new ValuesInfo();
            vi.MiscItems.Add("UsingExtGainBtsMs", true);

            // ViewData from the shared CaldemexCcdfViewData must be set before base setup.
            ViewData = new CaldemexCcdfViewData(Measurement, vi, ServiceContext).GetInitialized();
          
            base.Initialize();

            // Recall comes last, once ViewData and base setup exist.
            this.RecallUserViewState();
        }

        /// <summary>
        /// The panel binds to ViewData.MeasSetup, so ViewData must be assigned before this runs.
        /// </summary>
        protected override void AddMeasSetupHardkeyPanel()
        {
            this.AddChild(new CmmbCcdfMeasSetupHardkeyPanelViewModel(this.ViewData.MeasSetup,
                                                                this,
                                                                this.ViewLocator.CreateChild("MeasSetup"),
                                                                this.ServiceContext));             
        }
    }
}
