/*
 * Builds the CCDF view model for 1xEV. The constructor calls Initialize only for this exact type.
 * Initialize creates the shared view data with "UsingExtGainBtsMs" true, runs base setup and then
 * recalls user view state. The override adds the 1xEV setup panel as a child.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Ccdf
{
    public class OnexEvCcdfViewModel:CcdfViewModel
    {
        #region Constructors
        public OnexEvCcdfViewModel(IMeasurementEx meas,
                                    IViewModel parent,
                                    Locator locator,
                                    ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // Only an object of exactly this type calls Initialize here; a subclass is left to run
            // its own setup.
            if (this.GetType() == typeof(OnexEvCcdfViewModel))
            {
                Initialize();
            }
        }
        #endregion            

        protected new void Initialize()
        {
            ValuesInfo vi = new ValuesInfo();
            // The external-gain item goes in as true through the ValuesInfo.
            vi.MiscItems.Add("UsingExtGainBtsMs", true);

            // Uses the shared CaldemexCcdfViewData; ViewData must exist before base.Initialize.
            ViewData = new CaldemexCcdfViewData(Measurement, vi, ServiceContext).GetInitialized();
            
            base.Initialize();
           
            // Recall is the last step, after ViewData and base setup exist.
            this.RecallUserViewState();
        }

        /// <summary>
        /// The panel binds to ViewData.MeasSetup under a "MeasSetup" child locator, so ViewData
        /// must be set first.
        /// </summary>
        protected override void AddMeasSetupHardkeyPanel()
        {
            this.AddChild(new OnexEvCcdfMeasSetupHardkeyPanelViewModel(this.ViewData.MeasSetup,
                                                                this,
                                                                this.ViewLocator.CreateChild("MeasSetup"),
                                                                this.ServiceContext));             
        }
    }
}
