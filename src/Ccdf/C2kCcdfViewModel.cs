/*
 * Builds the CCDF view model for the C2k standard. The constructor runs Initialize only for this
 * exact type. Initialize creates the view data, runs the shared CCDF setup and then recalls the
 * user view state. The override adds the C2k setup panel.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Model;

using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation.Ccdf
{
    public class C2kCcdfViewModel : CcdfViewModel
    {
        #region Constructors
        public C2kCcdfViewModel(IMeasurementEx meas,
                                    IViewModel parent,
                                    Locator locator,
                                    ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // A subclass fails this exact-type check, so it gets no call here and is left to run
            // its own setup.
            if (this.GetType() == typeof(C2kCcdfViewModel))
            {
                Initialize();
            }
        }
        #endregion

        protected new void Initialize()
        {
            ValuesInfo vi = new ValuesInfo();
            // Sets the "UsingExtGainBtsMs" item to true in the ValuesInfo handed to the view data
            // below.
            vi.MiscItems.Add("UsingExtGainBtsMs", true);
               
            // Shares CaldemexCcdfViewData with several other standards; only the setup panel added
            // below differs.
            ViewData = new CaldemexCcdfViewData(Measurement, vi, ServiceContext).GetInitialized();

            base.Initialize();

            // Runs last, after ViewData and base setup are in place.
            this.RecallUserViewState();
        }       

        /// <summary>
        /// Adds the C2k setup panel as a child bound to ViewData.MeasSetup, so ViewData must
        /// already be assigned when this runs.
        /// </summary>
        protected override void AddMeasSetupHardkeyPanel()
        {
            this.AddChild(new C2kCcdfMeasSetupHardkeyPanelViewModel(this.ViewData.MeasSetup,
                                                                this,
                                                                this.ViewLocator.CreateChild("MeasSetup"),
                                                                this.ServiceContext));             
        }

    }
}
