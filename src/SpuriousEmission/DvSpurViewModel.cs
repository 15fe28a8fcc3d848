/*
 * Spurious emission view model that uses the common spur view data but provides its own Meas Setup
 * hardkey panel in place of the default.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
namespace Xsa.Presentation.SpuriousEmission
{
    public class DvSpurViewModel : SpurViewModel
    {
        public DvSpurViewModel(Agilent.SA.InstInterfaces.IMeasurementEx meas,
            Keysight.XFramework.Presentation.IViewModel parent, Keysight.XFramework.Common.Locator locator,
            Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(DvSpurViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            // ViewData must be set before base.Initialize, since the hardkey panel override reads
            // ViewData.MeasSetup; view state is recalled last.
            var info = ConfigValuesInfo();
            ViewData = new CommonSpurViewData(Measurement, info, ServiceContext).GetInitialized();
            base.Initialize();
            RecallUserViewState();
        }
        protected override void AddMeasSetupHardkeyPanel()
        {
            // Passing true registers the hardkey panel as a child, in the same way as the other
            // spur view models.
            AddChild(new DvSpurMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext), true);
        }

    }
}
