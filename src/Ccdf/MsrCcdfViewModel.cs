/*
 * Builds the CCDF view model for MSR. Initialize creates MSR-specific view data, adds
 * measurement-standard settings to its setup, runs base setup and recalls user view state. Further
 * overrides supply an MSR setup panel and MSR save and recall view models, all built over the same
 * ViewData.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Ccdf
{
    public class MsrCcdfViewModel:CcdfViewModel
    {
        public MsrCcdfViewModel(IMeasurementEx meas,
                                    IViewModel parent,
                                    Locator locator,
                                    ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // A subclass fails this exact-type check, so it skips this call and runs its own
            // setup.
            if (this.GetType() == typeof(MsrCcdfViewModel))
            {
                Initialize();
            }
        }
        #region Methods
        protected new void Initialize()
        {
            ValuesInfo vi = new ValuesInfo();
            vi.MiscItems.Add("UsingExtGainBtsMs", true);

            // Uses MsrCcdfViewData, not the CaldemexCcdfViewData used by the other standards' CCDF
            // view models.
            ViewData = new MsrCcdfViewData(Measurement, vi, ServiceContext).GetInitialized();

            // Adds the measurement-standard view data into MeasSetup before base.Initialize, so
            // the setup already holds it when base setup runs.
            MsrMeasStandardViewData.AddMeasStandardViewData(ViewData.MeasSetup);

            base.Initialize();

            this.RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            // The panel binds to ViewData.MeasSetup, which now includes the measurement-standard
            // entries added in Initialize.
            this.AddChild(new MsrCcdfMeasSetupHardkeyPanelViewModel(this.ViewData.MeasSetup,
                                                                     this,
                                                                     this.ViewLocator.CreateChild("MeasSetup"),
                                                                     this.ServiceContext));
        }
        #endregion

        #region SaveRecall
        /// <summary>
        /// override SaveRecall function to support MSR CCDF saveRecall
        /// </summary>
        protected override Xsa.Presentation.SaveRecall.SaveViewModel CreateSaveViewModel(string childName)
        {
            // Returns an MsrSaveViewModel over this ViewData for any child name.
            return new MsrSaveViewModel(this.ViewData, this);
        }

        protected override Xsa.Presentation.SaveRecall.RecallViewModel CreateRecallViewModel(string childName)
        {
            // Recall counterpart, built over the same ViewData, with false as its third argument.
            return new MsrRecallViewModel(this.ViewData, this, false);
        }
        #endregion
    }
}
