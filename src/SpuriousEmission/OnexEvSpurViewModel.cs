/*
 * Spurious emission view model that uses the common spur view data and replaces the default Meas
 * Setup hardkey panel with its own.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
namespace Xsa.Presentation.SpuriousEmission
{
    public class OnexEvSpurViewModel : SpurViewModel
    {
        public OnexEvSpurViewModel(Agilent.SA.InstInterfaces.IMeasurementEx meas,
            Keysight.XFramework.Presentation.IViewModel parent, Keysight.XFramework.Common.Locator locator,
            Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(OnexEvSpurViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            var info = ConfigValuesInfo();
            // ViewData is built before base.Initialize because the hardkey panel override reads
            // ViewData.MeasSetup; view state is recalled last.
            ViewData = new CommonSpurViewData(Measurement, info, ServiceContext).GetInitialized();
            base.Initialize();
            RecallUserViewState();
        }
        protected override void AddMeasSetupHardkeyPanel()
        {
            // The child locator is named MeasSetup, as in the other spur view models.
            AddChild(new OnexEvSpurMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext), true);
        }
    }
}
