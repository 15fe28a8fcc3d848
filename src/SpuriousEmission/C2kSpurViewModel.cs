/*
 * Spurious emission view model that builds the common spur view data before base initialization
 * and swaps in its own Meas Setup hardkey panel.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SpuriousEmission
{
    public class C2kSpurViewModel : SpurViewModel
    {
        public C2kSpurViewModel(Agilent.SA.InstInterfaces.IMeasurementEx meas,
            Keysight.XFramework.Presentation.IViewModel parent, Keysight.XFramework.Common.Locator locator,
            Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(C2kSpurViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            var info = ConfigValuesInfo();
            // ViewData is assigned before base.Initialize because AddMeasSetupHardkeyPanel reads
            // ViewData.MeasSetup. Saved view state is recalled only after setup is done.
            ViewData = new CommonSpurViewData(Measurement, info, ServiceContext).GetInitialized();
            base.Initialize();
            RecallUserViewState();
        }
        protected override void AddMeasSetupHardkeyPanel()
        {
            AddChild(new C2kSpurMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext), true);
        }
    }
}
