/*
 * Builds the CCDF view model for TD. Initialize creates TdscdmaCcdfViewData with
 * "UsingExtGainBtsMs" true and the RadioStandard key excluded. It then runs base setup and recalls
 * user view state. The constructor runs Initialize only for this exact type, and the override adds
 * the matching setup panel.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Model;
using Keysight.XFramework.Presentation;
using Agilent.SA;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation.Ccdf
{
    public class TdCcdfViewModel:CcdfViewModel
    {
        #region Constructors
        public TdCcdfViewModel(IMeasurementEx meas,
                                    IViewModel parent,
                                    Locator locator,
                                    ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // A subclass fails this exact-type check, so it runs its own setup instead.
            if (this.GetType() == typeof(TdCcdfViewModel))
            {
                Initialize();
            }
        }
        #endregion

        protected new void Initialize()
        {
            ValuesInfo vi = new ValuesInfo();
            vi.MiscItems.Add("UsingExtGainBtsMs", true);
            // Names.RadioStandard is placed in ExcludeKeys of the ValuesInfo handed to the view
            // data below.
            vi.ExcludeKeys.Add(Names.RadioStandard);
               
            // Uses TdscdmaCcdfViewData rather than the shared CaldemexCcdfViewData; it must be
            // assigned before base.Initialize.
            ViewData = new TdscdmaCcdfViewData(Measurement, vi, ServiceContext).GetInitialized();

            base.Initialize();

            this.RecallUserViewState();
        }
       
        protected override void AddMeasSetupHardkeyPanel()
        {
            // The panel binds to ViewData.MeasSetup, so ViewData must exist when this runs.
            this.AddChild(new TdscdmaCcdfMeasSetupHardkeyPanelViewModel(this.ViewData.MeasSetup,
                                                                this,
                                                                this.ViewLocator.CreateChild("MeasSetup"),
                                                                this.ServiceContext));             
        }
    }
}
