/*
 * Spurious emission view model with MSR-specific parts: its own spur view data, a Meas Standard
 * panel, and an all-range trace graph for carrier setup. It also supplies its own Meas Setup
 * hardkey panel and MSR save and recall view models. Initialize adds all of these to the setup
 * data before base initialization and recalls the saved view state last.
 */
using Xsa.Presentation.SaveRecall;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SpuriousEmission
{
    public class MsrSpurViewModel : SpurViewModel
    {
        public MsrSpurViewModel(Agilent.SA.InstInterfaces.IMeasurementEx meas,
            Keysight.XFramework.Presentation.IViewModel parent, Keysight.XFramework.Common.Locator locator,
            Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(MsrSpurViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            var info = ConfigValuesInfo();
            ViewData = new MsrSpurViewData(Measurement, info, ServiceContext).GetInitialized();

            // Add Meas Standard panel (StandardSelect parameter)
            MsrMeasStandardViewData.AddMeasStandardViewData(ViewData.MeasSetup, true);

            // The carrier-setup trace is registered under the key "Graph" before base.Initialize,
            // next to the Meas Standard values added just above.
            ViewData.MeasSetup.ValuesInfo.ViewModels.Add("Graph", CreateTraceDataForCarrierSetup(info));

            base.Initialize();
            RecallUserViewState();
        }

        protected Keysight.XFramework.Presentation.IViewModel CreateTraceDataForCarrierSetup(ValuesInfo info)
        {
            var allRangeTrace = GetSpurAllRangeTraceView();
            // Fixes the trace on result number 3 and hides its menu drop-down, so it serves as a
            // set carrier-setup view.
            allRangeTrace.ResultNumber = 3;
            allRangeTrace.IsMenuDropDownVisible = false;
            return allRangeTrace;
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            AddChild(new MsrSpurMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext), true);
        }

        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            return new MsrSaveViewModel(ViewData, this);
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new MsrRecallViewModel(ViewData, this, true);
        }
    }
}
