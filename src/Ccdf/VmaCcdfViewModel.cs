/*
 * Builds the CCDF view model for VMA. It uses the shared CaldemexCcdfViewData but sets
 * "UsingExtGainBtsMs" to false, while the other standards here set it to true. Initialize then
 * runs base setup and recalls user view state. The override adds the VMA setup panel.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Ccdf
{
    public class VmaCcdfViewModel : CcdfViewModel
    {
        #region Constructors
        public VmaCcdfViewModel(IMeasurementEx meas,
                                    IViewModel parent,
                                    Locator locator,
                                    ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // A subclass fails this exact-type check, so it gets no call here and runs its own
            // setup.
            if (this.GetType() == typeof(VmaCcdfViewModel))
            {
                Initialize();
            }
        }
        #endregion
        protected new void Initialize()
        {
            ValuesInfo vi = new ValuesInfo();
            // False here, unlike the true passed by the other CCDF view models.
            vi.MiscItems.Add("UsingExtGainBtsMs", false);
               
            // Assigned before base.Initialize, which follows.
            ViewData = new CaldemexCcdfViewData(Measurement, vi, ServiceContext).GetInitialized();

            base.Initialize();

            // Recall runs last, after base setup.
            this.RecallUserViewState();
        }
        /// <summary>
        /// The panel binds to ViewData.MeasSetup, so ViewData must be set first.
        /// </summary>
        protected override void AddMeasSetupHardkeyPanel()
        {
            this.AddChild(new VmaCcdfMeasSetupHardkeyPanelViewModel(this.ViewData.MeasSetup,
                                                                this,
                                                                this.ViewLocator.CreateChild("MeasSetup"),
                                                                this.ServiceContext));             
        }
    }    
}
