/*
 * Builds the CCDF view model for DV. The constructor runs Initialize only when the object is
 * exactly this type. Initialize creates the shared view data with "UsingExtGainBtsMs" set to true,
 * runs base setup and recalls saved user view state. The override adds the DV setup panel.
 */
using Keysight.XFramework;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model;
using Keysight.XFramework.Presentation;

using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation.Ccdf
{
    public class DvCcdfViewModel : CcdfViewModel
    {
        #region Constructors
        public DvCcdfViewModel(IMeasurementEx meas,
                                    IViewModel parent,
                                    Locator locator,
                                    ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // Because of this exact-type check, a subclass gets no call here and runs its own
            // setup instead.
            if (this.GetType() == typeof(DvCcdfViewModel))
            {
                Initialize();
            }
        }
        #endregion

        protected new void Initialize()
        {  
            ValuesInfo vi = new ValuesInfo();
            // The ValuesInfo carries the external-gain item as true into the view data
            // constructor.
            vi.MiscItems.Add("UsingExtGainBtsMs", true);
            // ViewData comes from the shared CaldemexCcdfViewData and must be set before
            // base.Initialize.
            ViewData = new CaldemexCcdfViewData(Measurement, vi, ServiceContext).GetInitialized();
          
            base.Initialize();

            // Recall is the final step, once ViewData and base setup exist.
            this.RecallUserViewState();
        }
        
        /// <summary>
        /// Binds the DV panel to ViewData.MeasSetup under a "MeasSetup" child locator; ViewData
        /// must be assigned before this runs.
        /// </summary>
        protected override void AddMeasSetupHardkeyPanel()
        {
            this.AddChild(new DvCcdfMeasSetupHardkeyPanelViewModel(this.ViewData.MeasSetup,
                                                                this,
                                                                this.ViewLocator.CreateChild("MeasSetup"),
                                                                this.ServiceContext));             
        }
    }
}
