/*
 * Sets up the LTE FDD CCDF view model. Construction runs Initialize, which builds LTE FDD view
 * data with the UsingExtGainBtsMs item set to true. It then runs the base initialization and
 * recalls the saved user view state. The annotation panel is overridden with a CCDF meas bar, and
 * the meas-setup panel with an LTE FDD hardkey panel, both bound to ViewData.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Ccdf
{
    public class LteFddCcdfViewModel : LteCcdfViewModel
    {
        public LteFddCcdfViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext) :
            base(meas, parent, locator, serviceContext)
        {
            // Initialize runs here only when this exact class is constructed, so a derived type
            // does not have it started from this constructor.
            if (GetType() == typeof(LteFddCcdfViewModel))
            {
                Initialize();
            }
        }

        override protected void Initialize()
        {
            var valuesInfo = new ValuesInfo();
            valuesInfo.MiscItems.Add("UsingExtGainBtsMs", true);

            // ViewData is assigned before base.Initialize because both panel overrides below read
            // ViewData.
            ViewData = new LteFddCcdfViewData(Measurement, valuesInfo, ServiceContext).GetInitialized();
            
            base.Initialize();

            // Saved view state is recalled last, after the base setup has completed.
            RecallUserViewState();
        }

        override protected void AddAnnotationPanel()
        {
            var measBar = new CcdfMeasBarViewModel(ViewData, this,
                ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.Permanent),
                ServiceContext);
            AddChild(measBar, true, false);
        }

        override protected void AddMeasSetupHardkeyPanel()
        {
            AddChild(
                new LTEAFDDCcdfMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this,
                    ViewLocator.CreateChild("MeasSetup", LocatorTokenFlags.Temporary),
                    ServiceContext),
                true,
                false);
        }
    }
}
